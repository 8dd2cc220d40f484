/*
 * Maps function records to CSV columns, pairing each header with an accessor on one
 * ts_DataBuehnenJahrbuchFunction. Values are returned as object, so numeric fields are boxed.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class BuehnenJahrbuchFunctionDataBuilder : CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>
	{
		#region Overrides of CsvDataBuilder<ts_DataBuehnenJahrbuchFunction>

		protected override Tuple<string, Func<ts_DataBuehnenJahrbuchFunction, object>>[] InitializeFunctions()
		{
			// SortByGender is the only bool here and goes through ExportHelper.ConvertBoolToString
			// instead of being written directly. SubdivisionId uses the same header name as the
			// subdivision builder's key column. Each lambda runs only when it is invoked, so
			// building this array reads no record data.
			return new[]
			{
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("FunctionId", data => data.FunctionId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SubdivisionId", data => data.SubdivisionId),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Name", data => data.Name),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("Sort", data => data.Sort),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("SortByGender", data => ExportHelper.ConvertBoolToString(data.SortByGender)),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				Tuple.Create<string, Func<ts_DataBuehnenJahrbuchFunction, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
		}

		#endregion
	}
}
