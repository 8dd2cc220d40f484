/*
 * Maps activity-category records (ts_DataAuffTyp) to named export columns. InitializeFunctions
 * gives the CsvDataBuilder base a fixed array of pairs, each joining a header name to a function
 * that reads one value from a record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0 {
    public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp> {
        /// <summary>
        /// Each selector gets one record and returns an object. The two text fields pass through
        /// ConvertLineBreaks, and the modification fields pass through the date and user-name
        /// helpers instead of being returned raw.
        /// </summary>
        protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
        {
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
