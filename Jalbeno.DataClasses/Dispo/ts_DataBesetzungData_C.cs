/*
 * Builds the cast entries (ts_DataBesetzungData) of activities from one SQL query and can then
 * bulk-load the persons and roles they refer to. The WHERE clause gets one condition for each
 * filter setting. The filter constructor adds its own conditions, then passes the same SqlWhere to
 * AddPersoConditions, AddContractConditions and AddBudgetConditions, and only after that runs the
 * query, so every condition must be added before the Load call. The connection kept in
 * m_connection is reused by GetNew, LoadPersons and LoadRoles, which therefore work on the
 * connection the entries came from.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The cast entries of some activities a cast filter selects, ordered by activity and position.</summary>
    public partial class ts_DataBesetzungData_C : List<ts_DataBesetzungData>
    {
        /// <summary>
        /// Set by both constructors and used for new entries and the bulk loads.
        /// </summary>
        private readonly TsDBA m_connection;

        public ts_DataBesetzungData_C(TsDBA connection, CastFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.Activities != null)
            {
                where.AddIn("t.AuffNr", filter.Activities.Select(a => a.AuffNr));
            }
            if (filter.Activity != null)
            {
                where.Add("t.AuffNr = {0}", filter.Activity.AuffNr);
            }
            if (filter.Production != null)
            {
                where.Add("t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.Snr = {0})", filter.Production.SNr);
            }
            // Start.Date drops the time of day, so an activity early on the start day still
            // counts. The upper bound taken from DayAfter(End) is exclusive ("<").
            if (filter.Period != null)
            {
                where.Add("t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.Datum >= {0} AND a.Datum < {1})", filter.Period.Value.Start.Date, ts_DataClass.DayAfter(filter.Period.Value.End));
            }
            // BaseCategorys is tested as flags: an activity type matches when it shares any bit
            // with the filter. For example, filter bits 0110 select a type with 0100 but not one
            // with 1000. All skips the condition; otherwise the activity types are read from the
            // database on every call.
            if (filter.BaseCategorys != ts_DataAuffTyp_C.ts_BaseCategorys.All)
            {
                where.AddRaw("t.AuffNr IN (SELECT a.AuffNr FROM Auff a WHERE a.AuffTNr IN " + where.In(new ts_DataAuffTyp_C(connection).Where(c => (c.BaseCategory & filter.BaseCategorys) != 0).Select(c => c.AuffTNr)) + ")");
            }
            where.Add("t.Gesperrt = {0}", false);
            AddPersoConditions(where, filter);
            // Both the entry and its role (BesetzungStd.Publish) must be published.
            if (filter.OnlyPublished)
            {
                where.Add("t.Publish = {0}", true);
                where.Add("t.RolleId IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.Publish = {0})", true);
            }
            if (filter.Modul != null)
            {
                where.Add("t.RolleId IN (SELECT r.Rolleid FROM BesetzungStd r JOIN ModuleGroup g ON g.GruppeID = r.GruppeID WHERE g.Modul = {0})", filter.Modul.Value);
            }
            if (filter.FilterByProductionPublishCast)
            {
                where.Add("t.AuffNr IN (SELECT a.AuffNr FROM Auff a JOIN Stueck s ON s.SNr = a.Snr WHERE s.PublishCast = {0})", true);
            }
            AddContractConditions(filter, where);
            AddBudgetConditions(filter, where);
            // Rows come ordered by activity number, then by position. Each record constructor gets
            // the connection, so each entry can load related data later.
            AddRange(connection.Load(ts_DataBesetzungData.SelectSql + where + " ORDER BY t.AuffNr, t.Pos", record => new ts_DataBesetzungData(connection, record), where.Values));
            // Preloading runs after AddRange, because both methods read the loaded entries.
            if (filter.PreloadPersons)
                LoadPersons();
            if (filter.PreloadRoles)
                LoadRoles();
        }

        /// <summary>The entries of the activity with the number; -1 (or any missing number) gives an empty collection to create new entries with GetNew.</summary>
        public ts_DataBesetzungData_C(TsDBA connection, int activityNumber)
        {
            m_connection = connection;
            // Any negative number skips the query and leaves an empty collection for GetNew; a
            // number without rows also gives an empty collection.
            if (activityNumber >= 0)
                AddRange(connection.Load(ts_DataBesetzungData.SelectSql + " WHERE t.AuffNr = @p0 ORDER BY t.Pos", record => new ts_DataBesetzungData(connection, record), activityNumber));
        }

        /// <summary>A new entry of the activity, written by its Save; start and end (times of day) only when the person's part is shorter.</summary>
        public ts_DataBesetzungData GetNew(ts_DataAuff activity, ts_DataBesetzungStd role, ts_DataPersonal person, int position, System.DateTime? start = null, System.DateTime? end = null)
        {
            return new ts_DataBesetzungData(m_connection, activity, role, person, position, start, end);
        }

        /// <summary>Loads the persons of all entries with one query into the session cache.</summary>
        public void LoadPersons()
        {
            // Collects the PersNr of every entry, duplicates included, and hands them to the cache
            // in one call.
            ts_DataPersonal_C.LoadIntoCache(m_connection, this.Select(c => c.PersNr));
        }

        /// <summary>Loads the roles of all entries with one query.</summary>
        public void LoadRoles()
        {
            // The distinct role ids become one IN list, so the roles of all entries cost one
            // query.
            SqlWhere where = new SqlWhere().AddIn("t.Rolleid", this.Select(c => c.RolleId).Distinct());
            Dictionary<int, ts_DataBesetzungStd> roles = m_connection.Load(ts_DataBesetzungStd.SelectSql + where, record => new ts_DataBesetzungStd(m_connection, record), where.Values)
                .ToDictionary(r => r.Rolleid);
            foreach (ts_DataBesetzungData cast in this)
            {
                ts_DataBesetzungStd role;
                // Every entry is reassigned. One without RolleId, or whose role row was not found,
                // gets null, replacing any role set before.
                cast.BesetzungStd = cast.RolleId != null && roles.TryGetValue(cast.RolleId.Value, out role) ? role : null;
            }
        }
    }
}
