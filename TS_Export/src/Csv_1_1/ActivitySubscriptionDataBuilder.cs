/*
 * Maps each ts_DataAbo_Auff record to four named export values for the Csv_1_1 format: its AuffNr
 * as ActivityId, its AboNr as SeasonSubscriptionId, and its modification date and user. The
 * selectors are supplied to the CsvDataBuilder base.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff>
    {
        protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
            // The two IDs are returned without conversion. The modification date and user pass
            // through ExportHelper, as in the other builders here.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
                           "ActivityId", (data) => data.AuffNr),
                            Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
                           "SeasonSubscriptionId", (data) => data.AboNr),
                            Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
                           "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                            Tuple.Create<string, Func<ts_DataAbo_Auff, object>>(
                           "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
