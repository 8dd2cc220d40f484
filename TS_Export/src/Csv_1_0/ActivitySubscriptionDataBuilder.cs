/*
 * Lists the export columns for records linking an activity to a season subscription
 * (ts_DataAbo_Auff). The two identifiers AuffNr and AboNr are returned unconverted, followed by
 * the LastModifiedOn and LastModifiedBy pair that every builder here also carries.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0 {
    public class ActivitySubscriptionDataBuilder : CsvDataBuilder<ts_DataAbo_Auff> {
        protected override Tuple<string, Func<ts_DataAbo_Auff, object>>[] InitializeFunctions()
        {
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
