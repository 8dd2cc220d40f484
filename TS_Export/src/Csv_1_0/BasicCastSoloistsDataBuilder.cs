/*
 * Describes the export columns for standard soloist cast entries (ts_DataBesetzungStdSoli) as
 * header-name and selector pairs handed to the CsvDataBuilder base. Each entry has four person
 * slots, and a locked slot is exported as 0 instead of its person number. The role, season,
 * production, sort and leading-team fields follow unchanged.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_0
{
    public class BasicCastSoloistsDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            return new[]
                       {
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("RoleId", data => data.RolleID),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId1", data => data.IsPerson1Locked ? 0 : data.PersNr1),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId2", data => data.IsPerson2Locked ? 0 : data.PersNr2),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId3", data => data.IsPerson3Locked ? 0 : data.PersNr3),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId4", data => data.IsPerson4Locked ? 0 : data.PersNr4),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("SeasonId", data => data.SpzNr),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("ProductionId", data => data.Snr),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("RoleName", data => ExportHelper.ConvertLineBreaks(data.Rolle)),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort0", data => data.BesSort),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort1", data => data.Plakat),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort2", data => data.Leporello),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LeadingTeamId", data => data.RolleLtgID),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                           new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
