/*
 * Loads the owner-group rows of one group, ordered by id, with its GruppeID passed as @p0; a null
 * group passes 0, so only rows with GruppeID 0 are loaded.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The cost centers an owner group may book contracts to.</summary>
    public class ts_DataCostCenterOwnerGroup_C : List<ts_DataCostCenterOwnerGroup>
    {
        public ts_DataCostCenterOwnerGroup_C(TsDBA connection, ts_DataGroup group)
        {
            AddRange(connection.Load(ts_DataCostCenterOwnerGroup.SelectSql + " WHERE t.GruppeID = @p0 ORDER BY t.CostCenterOwnerGroupId", r => new ts_DataCostCenterOwnerGroup(connection, r), group == null ? 0 : group.GruppeID));
        }
    }
}
