using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All order approval statuses, in the order of their steps.</summary>
    public class ts_DataOrderApprovalStatus_C : List<ts_DataOrderApprovalStatus>
    {
        public ts_DataOrderApprovalStatus_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataOrderApprovalStatus.SelectSql + " ORDER BY t.Sort", record => new ts_DataOrderApprovalStatus(connection, record)));
        }
    }
}
