// ProductionPartDataBuilder of CSV export 1.6, taken over from the one of 1.4.
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
	public class ProductionPartDataBuilder : CsvDataBuilder<ts_DataStueckeTeil>
	{
		protected override Tuple<string, Func<ts_DataStueckeTeil, object>>[] InitializeFunctions()
		{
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
