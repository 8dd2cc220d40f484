/*
 * Defines the CSV columns for department records by giving the base builder an array of column
 * names, each paired with a function that reads one value from a record.
 */
using System;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Core.Export;

namespace Jalbeno.Export.Csv_1_2
{
	public class BuehnenJahrbuchDepartmentDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchDepartment>
	{
		protected override Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] InitializeFunctions()
		{
			// Id, name and sort order are returned as stored, while the modification date and user
			// go through the export helpers, so those two columns hold text that the helpers
			// format.
			return new Tuple<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>[] { Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("DepartmentId", data => (data.DepartmentId)),
			                                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Name", data => (data.Name)),
			                                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("Sort", data => (data.Sort)),
			                                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedOn", data => (Csv.ExportHelper.GetInvariantLongDate(data.LastModified))),
			                                Tuple.Create<string, Func<ts_DataBuehnenJahrbuchDepartment, object>>("LastModifiedBy", data => (Csv.ExportHelper.GetUserName(data.UserModified))) };
		}
	}
}
