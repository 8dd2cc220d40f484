/*
 * Loads all contract date statuses in one query, sorted by Sort and then Name, and keeps the
 * connection so GetNew can create unsaved rows bound to it.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The statuses of contract dates, in their order.</summary>
    public class ts_DataPersContractDateStatus_C : List<ts_DataPersContractDateStatus>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractDateStatus_C(TsDBA connection)
        {
            // Kept only for GetNew, which needs it after construction.
            m_connection = connection;
            AddRange(connection.Load(ts_DataPersContractDateStatus.SelectSql + " ORDER BY t.Sort, t.Name", r => new ts_DataPersContractDateStatus(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersContractDateStatus GetNew()
        {
            return new ts_DataPersContractDateStatus(m_connection);
        }
    }
}
