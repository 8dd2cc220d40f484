/*
 * Supplies the per-record value readers for activity category records in the CSV export.
 * InitializeFunctions builds one function per output field and returns each paired with its name,
 * in the order the array lists them. Identifiers pass through unchanged. The name texts go through
 * ConvertLineBreaks, and the modification data goes through GetInvariantLongDate and GetUserName.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    /// <summary>
    /// Transfers the data for the activity category during the csv export.
    /// </summary>
    public class ActivityCategoryDataBuilder : CsvDataBuilder<ts_DataAuffTyp>
    {
        /// <summary>
        /// Initializes the functions.
        /// </summary>
        /// <returns>
        /// Returns the functions for the properties.
        /// </returns>
        protected override Tuple<string, Func<ts_DataAuffTyp, object>>[] InitializeFunctions()
        {
            // Both identifier fields are returned as read from the record, with no conversion.
            Func<ts_DataAuffTyp, object> activityCategoryId = (activityCategory) => activityCategory.AuffTNr;
            Func<ts_DataAuffTyp, object> activityCategoryType = (activityCategory) => activityCategory.CategoryID;
            Func<ts_DataAuffTyp, object> activityCategoryName = (activityCategory) => activityCategory.Name.ConvertLineBreaks();
            Func<ts_DataAuffTyp, object> activityCategoryPrintName = (activityCategory) => activityCategory.PrintName.ConvertLineBreaks();

            // Values are computed only when a function is invoked with a record, so building the
            // array reads no data.
            Func<ts_DataAuffTyp, object> lastModifiedOn = (data) => data.LastModified.GetInvariantLongDate(); // ReSharper disable once PossibleNullReferenceException
            Func<ts_DataAuffTyp, object> lastModifiedBy = (data) => data.UserModified.GetUserName();           // ReSharper restore PossibleNullReferenceException

            // The listed names differ from the property names: PrintName is emitted under
            // PublishName and CategoryID under Type.
            return new[]
                       {
                           Tuple.Create("ActivityCategoryId", activityCategoryId),
                           Tuple.Create("Type", activityCategoryType),
                           Tuple.Create("Name", activityCategoryName),
                           Tuple.Create("PublishName", activityCategoryPrintName),
                           Tuple.Create("LastModifiedOn", lastModifiedOn),
                           Tuple.Create("LastModifiedBy", lastModifiedBy),
                       };
        }
    }
}
