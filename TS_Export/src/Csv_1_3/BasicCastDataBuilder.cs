/*
 * Defines the CSV columns for ts_DataBesetzungStdSoli records. These are a role, up to four person
 * slots, a season and a sort value. A person slot whose lock flag is set is written as 0 instead
 * of its number.
 */
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Export.Csv;

namespace Jalbeno.Export.Csv_1_3
{
    public class BasicCastDataBuilder : CsvDataBuilder<ts_DataBesetzungStdSoli>
    {
        #region Implementation of CsvDataBuilder<ts_DataBesetzungStdSoli>

        /// <summary>
        /// Each PersonId column checks its own lock flag, and the flags are independent of one
        /// another. For example, if IsPerson2Locked is true and PersNr2 is 57, PersonId2 comes out
        /// as 0. PersonId1, 3 and 4 still carry their own numbers unless they are locked too.
        /// </summary>
        protected override System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>[] InitializeFunctions()
        {
            // The other columns pass through unchanged, except the last-modified date and user,
            // which use the shared helpers.
            return new[]
                       {
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("RoleId", data => data.RolleID),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("PersonId1", data => data.IsPerson1Locked ? 0 : data.PersNr1),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("PersonId2", data => data.IsPerson2Locked ? 0 : data.PersNr2),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("PersonId3", data => data.IsPerson3Locked ? 0 : data.PersNr3),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("PersonId4", data => data.IsPerson4Locked ? 0 : data.PersNr4),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("SeasonId", data => data.SpzNr),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("Sort", data => data.BesSort),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("LastModifiedOn", data => data.LastModified.GetInvariantLongDate()),
                           new System.Tuple<string, System.Func<ts_DataBesetzungStdSoli, object>>("LastModifiedBy", data => data.UserModified.GetUserName())
                       };
        }

        #endregion
    }
}
