using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The address lists, by name.</summary>
    public class ts_DataAddressPlan_C : List<ts_DataAddressPlan>
    {
        private readonly TsDBA m_connection;

        public ts_DataAddressPlan_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataAddressPlan.SelectSql + " ORDER BY t.Name", r => new ts_DataAddressPlan(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataAddressPlan GetNew()
        {
            return new ts_DataAddressPlan(m_connection);
        }
    }
}
