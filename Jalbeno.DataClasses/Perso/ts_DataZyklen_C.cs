using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The cycles, by name.</summary>
    public class ts_DataZyklen_C : List<ts_DataZyklen>
    {
        private readonly TsDBA m_connection;

        public ts_DataZyklen_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataZyklen.SelectSql + " ORDER BY t.Name", r => new ts_DataZyklen(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataZyklen GetNew()
        {
            return new ts_DataZyklen(m_connection);
        }
    }
}
