/*
 * Reads repertoire rows with the shared SELECT of ts_DataBesRepertoire, either by key, by a
 * filter, or all of them, and makes new entries. Every constructor stores the connection, so
 * GetNew works on any instance and gives its new entries the same connection.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The repertoire entries a filter selects; makes new ones.</summary>
    public class ts_DataBesRepertoire_C : List<ts_DataBesRepertoire>
    {
        private readonly TsDBA m_connection;

        /// <summary>The entry with the key (-1: none, for a collection that only makes new ones).</summary>
        public ts_DataBesRepertoire_C(TsDBA connection, int besRepertoireId)
        {
            m_connection = connection;
            // One query with the key as parameter @p0; a key with no row leaves the collection
            // empty.
            AddRange(connection.Load(ts_DataBesRepertoire.SelectSql + " WHERE t.BesRepertoireID = @p0", record => new ts_DataBesRepertoire(connection, record), besRepertoireId));
        }

        public ts_DataBesRepertoire_C(TsDBA connection, RepertoireFilter filter)
        {
            m_connection = connection;
            // Each filter member that is set adds its own condition to this one WHERE, so Person
            // and Persons, or Production and Productions, can both apply at once.
            SqlWhere where = new SqlWhere();
            if (filter.Production != null)
                where.Add("t.Snr = {0}", filter.Production.SNr);
            if (filter.Person != null)
                where.Add("t.PersNr = {0}", filter.Person.PersNr);
            if (filter.Persons != null)
                where.AddIn("t.PersNr", filter.Persons.Select(p => p.PersNr));
            if (filter.Productions != null)
                where.AddIn("t.Snr", filter.Productions.Select(p => p.SNr));
            // Keeps only entries whose role has no count-down (BesetzungStd.CountDownID is NULL);
            // this condition takes no parameter value.
            if (filter.OnlyPerformace)
                where.Add("t.Rolleid IN (SELECT r.Rolleid FROM BesetzungStd r WHERE r.CountDownID IS NULL)");
            // Ordering by key keeps the entries in a stable order between loads.
            AddRange(connection.Load(ts_DataBesRepertoire.SelectSql + where + " ORDER BY t.BesRepertoireID", record => new ts_DataBesRepertoire(connection, record), where.Values));
        }

        /// <summary>All entries with loadAll, else an empty collection to make new entries with GetNew.</summary>
        public ts_DataBesRepertoire_C(TsDBA connection, bool loadAll = false)
        {
            m_connection = connection;
            if (loadAll)
                AddRange(connection.Load(ts_DataBesRepertoire.SelectSql + " ORDER BY t.BesRepertoireID", record => new ts_DataBesRepertoire(connection, record)));
        }

        /// <summary>The right of the logged-in user on the repertoire.</summary>
        public static Security.SQLRight GetPermission()
        {
            return Security.ts_Security.GetPermission("BesRepertoire", Security.SQLRight.Write);
        }

        public ts_DataBesRepertoire GetNew()
        {
            // The new entry is added to this collection as soon as it is made.
            var entry = new ts_DataBesRepertoire(m_connection);
            Add(entry);
            return entry;
        }
    }
}
