using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses
{
    /// <summary>The tracking entries of contract documents (none for a number below 1: a collection to make new entries with).</summary>
    public class ts_DataPersContractTracking_C : List<ts_DataPersContractTracking>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersContractTracking_C(TsDBA connection)
            : this(connection, -1)
        {
        }

        public ts_DataPersContractTracking_C(TsDBA connection, int contractConfirmationId)
        {
            m_connection = connection;
            if (contractConfirmationId > 0)
                AddRange(connection.Load(ts_DataPersContractTracking.SelectSql + " WHERE t.ContractConfirmationId = @p0 ORDER BY t.TrackingId", r => new ts_DataPersContractTracking(connection, r), contractConfirmationId));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersContractTracking GetNew()
        {
            return new ts_DataPersContractTracking(m_connection);
        }
    }
}
