/*
 * Defines the columns of the CSV output for the standard cast of a role for the 1.6 format. Each
 * row carries the role, up to four person slots, the season, a sort value and the last-modified
 * data.
 */
using System;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_6
{
    /// <summary>
    /// Builder für die Erstellung der Csv-Ausgabe der Standard-Besetzung
    /// </summary>
    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        /// <summary>
        /// Initialisiert die Spalten und die Funktionen für die Aufbereitung der Ausgabe der Standard-Besetzung
        /// </summary>
        /// <returns>Alle Spalten der Standard-Besetzung</returns>
        protected override Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            // Each person slot is checked on its own: when its lock flag is set, the column gets 0
            // instead of the stored person number. For example, with IsPerson2Locked true and
            // PersNr2 equal to 17, PersonId2 is written as 0, while the unlocked slots keep their
            // numbers.
            return new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>[]
            {
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("RoleId", (data) => data.RolleID),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId1", (data) => data.IsPerson1Locked ? 0 : data.PersNr1),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId2", (data) => data.IsPerson2Locked ? 0 : data.PersNr2),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId3", (data) => data.IsPerson3Locked ? 0 : data.PersNr3),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("PersonId4", (data) => data.IsPerson4Locked ? 0 : data.PersNr4),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("SeasonId", (data) => data.SpzNr),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("Sort", (data) => data.BesSort),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", (data) => data.LastModified.GetInvariantLongDate()),
                new Tuple<string, Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", (data) => data.UserModified.GetUserName())
            };
        }
    }
}
