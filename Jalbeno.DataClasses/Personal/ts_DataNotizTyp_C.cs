/*
 * Loads the contact note types in a single query at construction, ordered by NotizTypID. It keeps
 * the connection so that new types can be created on it.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The kinds of contact notes.</summary>
    public class ts_DataNotizTyp_C : List<ts_DataNotizTyp>
    {
        /// <summary>
        /// The connection is kept because GetNew needs it after construction, and every new row
        /// must share the connection of the loaded ones.
        /// </summary>
        private readonly TsDBA m_connection;

        public ts_DataNotizTyp_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataNotizTyp.SelectSql + " ORDER BY t.NotizTypID", record => new ts_DataNotizTyp(connection, record)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataNotizTyp GetNew()
        {
            // The new row is not added to this list, so callers add it themselves if they need it
            // here.
            return new ts_DataNotizTyp(m_connection);
        }
    }
}
