/*
 * Supplies the CSV column mapping for ts_DataAbo_Auff records, which link an activity number to a
 * season subscription number; each entry pairs a column name with a function that reads one value
 * from a record.
 */
namespace Jalbeno.Export.Csv_1_5
{
    using System;
    using Jalbeno.Core.Export;
    using Jalbeno.DataClasses.Dispo;
    using Jalbeno.Export.Csv;
    
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
    {
        /// <summary>
        /// Builds a new array on every call, and the two audit columns go through ExportHelper
        /// instead of exporting the raw fields.
        /// </summary>
        protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
            return new[]
                {
                    new Tuple<string, Func<ts_DataAbo_Auff, object>>("ActivityId", (data) => data.AuffNr),
                    new Tuple<string, Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", (data) => data.AboNr),
                    new Tuple<string, Func<ts_DataAbo_Auff, object>>("LastModifiedOn", (data) => ExportHelper.GetInvariantLongDate(data.LastModified)),
                    new Tuple<string, Func<ts_DataAbo_Auff, object>>("LastModifiedBy", (data) => ExportHelper.GetUserName(data.UserModified))
                };


        }
    }
}
