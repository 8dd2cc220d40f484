/*
 * Describes the columns of an absence export as CSV. Each entry pairs a header with a function
 * that reads one value from an absence record, in column order.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Interfaces;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.Export.Provider.AbsentData_1_1
{
	internal class AbsentDataBuilder : CsvDataBuilder<AbsentExportData>
	{
		/// <summary>
		/// A null AdditionalData becomes an empty string. Dates use ToShortDateString, so their
		/// format follows the current culture. NumDays is passed through unformatted.
		/// </summary>
		protected override System.Tuple<string, Func<AbsentExportData, object>>[] InitializeFunctions()
		{
			// Compared with version 1.0, AdditionalData sits between Account and Start; consumers
			// read the columns by position.
			return new[]
						{
							Tuple.Create<string, Func<AbsentExportData, object>>("PersNo", data => data.Person.PersonnelNo),
							Tuple.Create<string, Func<AbsentExportData, object>>("Account", data => data.AbsentStatus.Name),
							Tuple.Create<string, Func<AbsentExportData, object>>("AdditionalData", data => (data.AdditionalData??string.Empty)),
							Tuple.Create<string, Func<AbsentExportData, object>>("Start", data => data.Period.Start.ToShortDateString()),
							Tuple.Create<string, Func<AbsentExportData, object>>("End", data => data.Period.End.ToShortDateString()),
							Tuple.Create<string, Func<AbsentExportData, object>>("NumDays", data => data.NumDays)
						};
		}
	}
}
