/*
 * Supplies the CsvDataBuilder base with nine named selectors that turn a ts_DataBesetzungStdSoli
 * record into export values: a role, four person slots, a season, a sort key and modification
 * data. Person slots are masked by their lock flags before export.
 */
using System;

using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_1
{
    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        /// <summary>
        /// RoleId, SeasonId and Sort pass through unchanged, and only the last two entries use
        /// ExportHelper.
        /// </summary>
        protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            // Each of the four person slots is checked against its own lock flag. A locked slot
            // exports 0 in place of its PersNr, and an unlocked one exports the stored number. For
            // example, with IsPerson2Locked true and PersNr2 = 57, PersonId2 is 0. PersonId1 still
            // carries PersNr1 as long as IsPerson1Locked is false.
            return new[]
                       {
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "RoleId", (data) => data.RolleID),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "PersonId1", (data) => (data.IsPerson1Locked) ? 0 : data.PersNr1),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "PersonId2", (data) => (data.IsPerson2Locked) ? 0 : data.PersNr2),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "PersonId3", (data) => (data.IsPerson3Locked) ? 0 : data.PersNr3),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "PersonId4", (data) => (data.IsPerson4Locked) ? 0 : data.PersNr4),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "SeasonId", data => data.SpzNr),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "Sort", data => data.BesSort),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "LastModifiedOn", data => ExportHelper.GetInvariantLongDate(data.LastModified)),
                            Tuple.Create<string, Func<ts_DataBesetzungStdSoli, object>>(
                           "LastModifiedBy", data => ExportHelper.GetUserName(data.UserModified))
                       };
        }
    }
}
