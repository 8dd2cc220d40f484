/*
 * Loads every contract tracking step in one query, ordered by WorkflowID and bound to the given
 * connection, with no filtering.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>All steps of the contract tracking.</summary>
    public class ts_DataPersContractTrackingWorkflow_C : List<ts_DataPersContractTrackingWorkflow>
    {
        public ts_DataPersContractTrackingWorkflow_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPersContractTrackingWorkflow.SelectSql + " ORDER BY t.WorkflowID", record => new ts_DataPersContractTrackingWorkflow(connection, record)));
        }
    }
}
