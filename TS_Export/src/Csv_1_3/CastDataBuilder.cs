/*
 * Exports ts_DataBesetzung records as CSV rows, one per record, linking AuffNr as ActivityId,
 * RolleId as RoleId and PersNr as PersId.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class CastDataBuilder : CsvDataBuilder<ts_DataBesetzung>
    {
        protected override Tuple<string, Func<ts_DataBesetzung, object>>[] InitializeFunctions()
        {
            // Uses new Tuple<...> rather than Tuple.Create, but both build the same pair. The
            // three id columns carry raw property values, and the last two columns go through
            // ExportHelper for the date and the user name.
            return new[]
                       {
                           new Tuple<string, Func<ts_DataBesetzung, object>>("ActivityId", data => data.AuffNr),
                           new Tuple<string, Func<ts_DataBesetzung, object>>("RoleId", data => data.RolleId),
                           new Tuple<string, Func<ts_DataBesetzung, object>>("PersId", data => data.PersNr),
                           new Tuple<string, Func<ts_DataBesetzung, object>>(
                               "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           new Tuple<string, Func<ts_DataBesetzung, object>>(
                               "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
