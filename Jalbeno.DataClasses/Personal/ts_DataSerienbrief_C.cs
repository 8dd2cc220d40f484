/*
 * Loads all serial letters when constructed and keeps the connection, so GetNew can build unsaved
 * rows on the same session. The edit right comes from the security lookup under "Serienbrief".
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The serial letters, the latest first.</summary>
    public class ts_DataSerienbrief_C : List<ts_DataSerienbrief>
    {
        private readonly TsDBA m_connection;

        public ts_DataSerienbrief_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataSerienbrief.SelectSql + " ORDER BY t.SBID DESC", r => new ts_DataSerienbrief(connection, r)));
        }

        /// <summary>
        /// Looked up anew on each read; it is not cached here.
        /// </summary>
        public static SQLRight Permission
        {
            get { return ts_Security.GetPermission("Serienbrief"); }
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataSerienbrief GetNew()
        {
            return new ts_DataSerienbrief(m_connection);
        }
    }
}
