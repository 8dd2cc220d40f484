/*
 * Loads every availability kind with one query, ordered by Sort and then by Name, and keeps the
 * connection so GetNew can make unsaved rows bound to the same database.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The kinds of availability, by sort order.</summary>
    public class ts_DataStatusTyp_C : List<ts_DataStatusTyp>
    {
        /// <summary>
        /// Kept only for GetNew; the loaded rows are handed the connection directly.
        /// </summary>
        private readonly TsDBA m_connection;

        public ts_DataStatusTyp_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataStatusTyp.SelectSql + " ORDER BY t.Sort, t.Name", r => new ts_DataStatusTyp(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataStatusTyp GetNew()
        {
            return new ts_DataStatusTyp(m_connection);
        }
    }
}
