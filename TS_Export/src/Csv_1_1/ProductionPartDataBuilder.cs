/*
 * Builds the CSV columns for ts_DataStueckeTeil records by pairing five column names with
 * functions that read each value from one record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
	public class ProductionPartDataBuilder : CsvDataBuilder<ts_DataStueckeTeil>
	{
		protected override Tuple<string, Func<ts_DataStueckeTeil, object>>[] InitializeFunctions()
		{
			// The ids and Sort are returned as raw property values, while the two LastModified
			// columns are formatted through ExportHelper for the date and the user name.
			return new[]
			{
				new Tuple<string, Func<ts_DataStueckeTeil, object>>("ParentProductionId", data => data.ParentProductionId),
				new Tuple<string, Func<ts_DataStueckeTeil, object>>("ChildProductionId", data => data.ChildProductionId),
				new Tuple<string, Func<ts_DataStueckeTeil, object>>("Sort", data => data.Sort),
				new Tuple<string, Func<ts_DataStueckeTeil, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
				new Tuple<string, Func<ts_DataStueckeTeil, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
			};
		}
	}
}
