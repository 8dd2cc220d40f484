/*
 * Loads status rows (absences) that match a PersStatusFilter, ordered by start date and time. Each
 * filter setting that is set adds a condition. After loading, every row gets its status type from
 * a single query of all types. An empty Contracts or TimeAccounts list ends the constructor early,
 * leaving the list empty without any query.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The absences of a filter, by start.</summary>
    public class ts_DataPersStatus_C : List<ts_DataPersStatus>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersStatus_C(TsDBA connection, PersStatusFilter filter)
        {
            m_connection = connection;
            SqlWhere where = new SqlWhere();
            if (filter.Person != null)
                where.Add("t.PersNr = {0}", filter.Person.PersNr);
            if (filter.Persons != null)
                where.AddIn("t.PersNr", filter.Persons.Select(p => p.PersNr));
            // Keeps absences that start before ts_DataClass.DayAfter of the period end and end on
            // or after the period's start date. Those are the absences that overlap the period.
            if (filter.Period != null)
                where.Add("t.VonDatum < {0} AND t.BisDatum >= {1}", ts_DataClass.DayAfter(filter.Period.Value.End), filter.Period.Value.Start.Date);
            // NoIds is a comma separated list such as "3, 7", and these ids are left out. A part
            // that is no number makes int.Parse throw.
            if (!string.IsNullOrEmpty(filter.NoIds))
                where.AddRaw("t.PersStatusID NOT IN " + where.In(filter.NoIds.Split(',').Select(id => int.Parse(id.Trim()))));
            if (filter.OnlyAbsent)
                where.Add("t.StatusID IN (SELECT s.StatusID FROM StatusTyp s WHERE s.IsAbsent = {0})", true);
            if (filter.OnlyPublic)
                where.Add("t.IsPublic = {0}", true);
            // Canceled rows are left out unless WithCanceled is set.
            if (!filter.WithCanceled)
                where.Add("t.IsCanceled = {0}", false);
            if (filter.Contracts != null)
            {
                // Each person is taken once, even if they have several contracts.
                List<int> persons = filter.Contracts.Select(c => c.PersNr).Distinct().ToList();
                // When no contract has a person, nothing can match, so the list stays empty and no
                // query runs.
                if (persons.Count == 0)
                    return;
                where.AddIn("t.PersNr", persons);
            }
            if (filter.TimeAccounts != null)
            {
                List<int> accounts = filter.TimeAccounts.Select(a => a.ZeitKtoNr).ToList();
                // With no time accounts, nothing can match, so the list stays empty without a
                // query.
                if (accounts.Count == 0)
                    return;
                where.AddRaw("t.StatusID IN (SELECT s.StatusID FROM StatusTyp s WHERE s.ZeitKtoNr IN " + where.In(accounts.Cast<object>()) + ")");
            }
            List<ts_DataPersStatus> rows = connection.Load(ts_DataPersStatus.SelectSql + where + " ORDER BY t.VonDatum, t.VonZeit", r => new ts_DataPersStatus(connection, r), where.Values);
            // All status types are loaded once into a dictionary keyed by StatusID, rather than
            // one query per row. A duplicate StatusID would make ToDictionary throw.
            Dictionary<int, ts_DataStatusTyp> types = new ts_DataStatusTyp_C(connection).ToDictionary(s => s.StatusID);
            foreach (ts_DataPersStatus row in rows)
            {
                ts_DataStatusTyp type;
                // A row with no StatusID, or with an id that has no type, keeps StatusTyp unset.
                if (row.StatusID != null && types.TryGetValue(row.StatusID.Value, out type))
                    row.StatusTyp = type;
            }
            // The rows are added only after their types are set, so the list never holds a row
            // without its resolved type.
            AddRange(rows);
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersStatus GetNew()
        {
            return new ts_DataPersStatus(m_connection);
        }

        /// <summary>The user's right on the table of the statuses of persons.</summary>
        public static SQLRight GetPermission()
        {
            // The right on the table PersStatus.
            return ts_Security.GetPermission("PersStatus");
        }
    }
}
