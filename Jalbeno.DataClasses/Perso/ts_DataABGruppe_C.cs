using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The groups of work areas, by name.</summary>
    public class ts_DataABGruppe_C : List<ts_DataABGruppe>
    {
        private readonly TsDBA m_connection;

        public ts_DataABGruppe_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataABGruppe.SelectSql + " ORDER BY t.Name", r => new ts_DataABGruppe(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataABGruppe GetNew()
        {
            return new ts_DataABGruppe(m_connection);
        }
    }
}
