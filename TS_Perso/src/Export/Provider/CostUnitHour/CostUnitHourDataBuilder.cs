/*
 * Defines the CSV columns for cost unit working time records: date, hours, department short name,
 * person search name and personnel number, cost unit number and description, and the effective
 * cost center number and description of the contract.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export.Provider.CostUnitHour
{
	internal class CostUnitHourDataBuilder : CsvDataBuilder<ts_DataCostUnitWorkingTime>
	{
		protected override Tuple<string, Func<ts_DataCostUnitWorkingTime, object>>[] InitializeFunctions()
		{
			// The array order is the column order. Hours converts the minutes with MinutesToHour
			// and formats them as N2, so they have two decimals and the current culture's
			// separators. Both cost center columns fall back to an empty string when the contract
			// has no EffectiveCostCenter, which keeps the column count the same on every row.
			return new[]
						{
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("Date", data => data.ShiftDay.Datum.ToShortDateString()),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("Hours", data => data.Minutes.MinutesToHour().ToString("N2")),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("Department", data => data.ShiftDay.Vertrag.ContractPerso.Arbeitsbereich.DienstplanArten.ShortName),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("PersonName", data => data.ShiftDay.Vertrag.Person.Suchname),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("PersonnelNo", data => data.ShiftDay.Vertrag.Person.PersonnelNo),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("CostUnitNo", data => data.CostUnit.Number),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("CostUnitName", data => data.CostUnit.Description),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("CostCenterNo", data => data.ShiftDay.Vertrag.EffectiveCostCenter != null ? data.ShiftDay.Vertrag.EffectiveCostCenter.Number : string.Empty),
							Tuple.Create<string, Func<ts_DataCostUnitWorkingTime, object>>("CostCenterName", data => data.ShiftDay.Vertrag.EffectiveCostCenter != null ? data.ShiftDay.Vertrag.EffectiveCostCenter.Description : string.Empty)
						};
		}
	}
}
