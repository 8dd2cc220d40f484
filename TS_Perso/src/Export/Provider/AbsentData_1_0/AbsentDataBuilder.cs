/*
 * Defines the CSV columns for absence rows: each AbsentExportData record becomes personnel number,
 * absence status name, start date, end date and day count, in that order.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_0
{
	internal class AbsentDataBuilder : CsvDataBuilder<AbsentExportData>
	{
		/// <summary>
		/// Each tuple pairs a column name with a function that reads that column's value from a
		/// record; the array order is the column order, and both dates use the current culture's
		/// short date form.
		/// </summary>
		protected override System.Tuple<string, Func<AbsentExportData, object>>[] InitializeFunctions()
		{
			return new[]
						{
							Tuple.Create<string, Func<AbsentExportData, object>>("PersNo", data => data.Person.PersonnelNo),
							Tuple.Create<string, Func<AbsentExportData, object>>("Account", data => data.AbsentStatus.Name),
							Tuple.Create<string, Func<AbsentExportData, object>>("Start", data => data.Period.Start.ToShortDateString()),
							Tuple.Create<string, Func<AbsentExportData, object>>("End", data => data.Period.End.ToShortDateString()),
							Tuple.Create<string, Func<AbsentExportData, object>>("NumDays", data => data.NumDays)
						};
		}
	}

	internal class AbsentExportData
	{
		public ts_DataPersonal Person { get; set; }

		public IAbsentStatus AbsentStatus { get; set; }

		public Zeitraum Period { get; set; }

		public double NumDays { get; set; }
	}
}
