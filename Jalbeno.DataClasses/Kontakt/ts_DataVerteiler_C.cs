using System.Collections.Generic;

namespace Jalbeno.DataClasses.Kontakt
{
    /// <summary>The distribution lists (saved queries), by name; creates new ones.</summary>
    public class ts_DataVerteiler_C : List<ts_DataVerteiler>
    {
        private readonly TsDBA m_connection;

        public ts_DataVerteiler_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataVerteiler.SelectSql + " ORDER BY t.Verteilername", record => new ts_DataVerteiler(connection, record)));
        }

        public static Security.SQLRight GetPermission()
        {
            return Security.ts_Security.GetPermission("Verteiler");
        }

        /// <summary>
        /// All distribution lists, ordered by name (withTracking is kept for the callers; module: the
        /// lists have no module in this database, so all are loaded).
        /// </summary>
        public ts_DataVerteiler_C(TsDBA connection, bool withTracking, ts_Module module)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataVerteiler.SelectSql + " ORDER BY t.Verteilername", record => new ts_DataVerteiler(connection, record)));
        }

        /// <summary>A new list, added to the collection and written by its Save.</summary>
        public ts_DataVerteiler GetNew()
        {
            ts_DataVerteiler verteiler = new ts_DataVerteiler(m_connection);
            Add(verteiler);
            return verteiler;
        }
    }
}
