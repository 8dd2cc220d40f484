/*
 * Maps each ts_DataStueckeTeil record to CSV column values by giving the CsvDataBuilder base an
 * array that pairs each column name with a selector reading one value from a record. The two
 * production ids and Sort pass through unchanged.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
    public class ProductionPartDataBuilder : CsvDataBuilder<ts_DataStueckeTeil>
    {
        protected override Tuple<string, Func<ts_DataStueckeTeil, Object>>[] InitializeFunctions()
        {
            // Only the two shared change columns are formatted, using the same ExportHelper calls
            // as the other builders.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataStueckeTeil, object>>("ParentProductionId", data => data.ParentProductionId),
                Tuple.Create<string, Func<ts_DataStueckeTeil, object>>("ChildProductionId", data => data.ChildProductionId),
                Tuple.Create<string, Func<ts_DataStueckeTeil, object>>("Sort", data => data.Sort),
                
                // Common columns
                Tuple.Create<string, Func<ts_DataStueckeTeil, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataStueckeTeil, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
