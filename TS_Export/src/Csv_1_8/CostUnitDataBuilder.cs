/*
 * Lists the export columns for a cost unit record: its id, number, description, linked production,
 * bookable date range and modification stamp. Each header is paired with the function that reads
 * its value.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_8
	{
	public class CostUnitDataBuilder : CsvDataBuilder<ts_DataCostUnit>
		{
		protected override Tuple<string, Func<ts_DataCostUnit, object>>[] InitializeFunctions()
			{
			// ProductionId goes through ExportHelper.GetStringValue instead of being returned
			// directly. Both bookable bounds use the same invariant long-date helper as
			// LastModifiedOn.
			return new Tuple<string, Func<ts_DataCostUnit, object>>[]
			{
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("CostUnitId", (costUnit) => costUnit.CostUnitId),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("Number", (costUnit) => costUnit.Number),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("Description", (costUnit) => costUnit.Description),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("ProductionId", (costUnit) => ExportHelper.GetStringValue(costUnit.ProductionId)),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("BookableFrom", (costUnit) => ExportHelper.GetInvariantLongDate(costUnit.BookableFrom)),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("BookableTo", (costUnit) => ExportHelper.GetInvariantLongDate(costUnit.BookableTo)),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataCostUnit, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
			}
		}
	}
