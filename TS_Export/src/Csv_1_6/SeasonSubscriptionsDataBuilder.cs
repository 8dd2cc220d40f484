/*
 * Maps ts_DataAboSpz records to season subscription CSV columns by returning column names paired
 * with per-record selectors to the CsvDataBuilder base.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    public class SeasonSubscriptionsDataBuilder : CsvDataBuilder<ts_DataAboSpz>
    {
        protected override Tuple<string, Func<ts_DataAboSpz, Object>>[] InitializeFunctions()
        {
            // Three ids come from the record unchanged: AboNr as the row's own id, ZuAbo as
            // SubscriptionId and SpzNr as SeasonId. The Bez and LongName texts go through
            // ConvertLineBreaks as ShortName and Name.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("SeasonSubscriptionId", data => data.AboNr),
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("SubscriptionId", data => data.ZuAbo),
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("SeasonId", data => data.SpzNr),
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("ShortName", data => ExportHelper.ConvertLineBreaks(data.Bez)),
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.LongName)),

                // Common columns
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataAboSpz, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
