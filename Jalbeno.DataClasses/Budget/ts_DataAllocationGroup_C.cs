/*
 * Loads every allocation group in one query when constructed, sorted by number, and builds one
 * object per record with the same connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>All allocation groups, by number.</summary>
    public class ts_DataAllocationGroup_C : List<ts_DataAllocationGroup>
    {
        public ts_DataAllocationGroup_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataAllocationGroup.SelectSql + " ORDER BY t.AllocationGroupNo", record => new ts_DataAllocationGroup(connection, record)));
        }
    }
}
