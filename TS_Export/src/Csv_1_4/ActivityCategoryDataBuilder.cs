/*
 * Maps ts_DataAuffTyp records to CSV columns. InitializeFunctions returns one pair of column name
 * and value selector per column for the CsvDataBuilder base.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
    {
        protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
        {
            // Every element passes explicit type arguments to Tuple.Create, so the implicitly
            // typed array matches the declared return type. The text fields Name and PrintName go
            // through ConvertLineBreaks, while AuffTNr and CategoryID pass through unchanged.
            return new []
            {
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("ActivityCategoryId", activityCategory => activityCategory.AuffTNr),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("Type", activityCategory => activityCategory.CategoryID),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("Name", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.Name)),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("PublishName", activityCategory => ExportHelper.ConvertLineBreaks(activityCategory.PrintName)),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataAuffTyp, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
