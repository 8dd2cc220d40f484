using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The bonus types, by name.</summary>
    public class ts_DataZulagen_C : List<ts_DataZulagen>
    {
        private readonly TsDBA m_connection;

        public ts_DataZulagen_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataZulagen.SelectSql + " ORDER BY t.Name", r => new ts_DataZulagen(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataZulagen GetNew()
        {
            return new ts_DataZulagen(m_connection);
        }
    }
}
