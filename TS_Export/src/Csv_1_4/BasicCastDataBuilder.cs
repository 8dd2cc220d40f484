/*
 * Defines the CSV columns for ts_DataBesetzungStdSoli records: a role, four person slots, a season
 * and a sort key, followed by the last-modified audit columns. Each column's value comes from a
 * selector returned by InitializeFunctions.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_4
{
    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            return new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[]
            {
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("RoleId", data => data.RolleID),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId1", data => data.IsPerson1Locked ? 0 : data.PersNr1),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId2", data => data.IsPerson2Locked ? 0 : data.PersNr2),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId3", data => data.IsPerson3Locked ? 0 : data.PersNr3),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId4", data => data.IsPerson4Locked ? 0 : data.PersNr4),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("SeasonId", data => data.SpzNr),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort", data => data.BesSort),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
            };
        }
    }
}
