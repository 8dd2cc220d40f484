/*
 * Defines the CSV columns for ts_DataAbo_Auff records, which pair an activity (AuffNr) with a
 * season subscription (AboNr), followed by the usual last-modified date and user columns.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
    {
        protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
            // Both key columns pass through unchanged; only the audit columns are formatted by
            // ExportHelper.
            return new []
            {
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("ActivityId", data => data.AuffNr),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("SeasonSubscriptionId", data => data.AboNr),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataAbo_Auff, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified)),
            };
        }
    }
}
