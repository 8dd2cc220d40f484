using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The fee with a key (none for a key no fee has); makes new fees.</summary>
    public partial class ts_DataPersContractRolle_C : List<ts_DataPersContractRolle>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractRolle_C(TsDBA connection, int contractRolleId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPersContractRolle.SelectSql + " WHERE t.ContractRolleId = @p0", record => new ts_DataPersContractRolle(connection, record), contractRolleId));
        }

        /// <summary>A new, unsaved fee.</summary>
        public ts_DataPersContractRolle GetNew()
        {
            return new ts_DataPersContractRolle(m_connection);
        }
    }
}
