/*
 * Maps form records to CSV columns, pairing each header name with a function that reads that
 * column from one ts_DataBuehnenJahrbuchForm.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class BuehnenJahrbuchFormDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchForm>
	{
		#region Overrides of CsvDataBuilder<ts_DataBuehnenJahrbuchForm>

		protected override Tuple<string, Func<ts_DataBuehnenJahrbuchForm, object>>[] InitializeFunctions()
		{
			// The "Sort" column is filled from OrderIndex, not from a Sort property. The
			// DepartmentId header matches the department builder's key column name. Both
			// modification columns go through ExportHelper rather than writing the raw date and
			// user values.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("FormId", data => data.FormId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DepartmentId", data => data.DepartmentId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Name", data => data.Name),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("Sort", data => data.OrderIndex),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("DisplayName", data => data.DisplayName),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchForm, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
		}

		#endregion
	}
}
