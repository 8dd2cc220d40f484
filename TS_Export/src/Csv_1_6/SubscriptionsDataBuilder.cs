/*
 * Maps ts_DataAbo records to subscription CSV columns, returning to the CsvDataBuilder base each
 * column name with a selector for one record.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    public class SubscriptionsDataBuilder : CsvDataBuilder<ts_DataAbo>
    {
        protected override Tuple<string, Func<ts_DataAbo, Object>>[] InitializeFunctions()
        {
            // ZuAbo is exported as SubscriptionId, the same column name
            // SeasonSubscriptionsDataBuilder fills from its own ZuAbo. Name and LongName pass
            // through ConvertLineBreaks as ShortName and Name.
            return new[]
            {
                Tuple.Create<string, Func<ts_DataAbo, object>>("SubscriptionId", data => data.ZuAbo),
                Tuple.Create<string, Func<ts_DataAbo, object>>("ShortName", data => ExportHelper.ConvertLineBreaks(data.Name)),
                Tuple.Create<string, Func<ts_DataAbo, object>>("Name", data => ExportHelper.ConvertLineBreaks(data.LongName)),

                // Common columns
                Tuple.Create<string, Func<ts_DataAbo, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                Tuple.Create<string, Func<ts_DataAbo, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
