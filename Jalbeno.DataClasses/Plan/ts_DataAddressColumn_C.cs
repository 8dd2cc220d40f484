/*
 * Loads the columns of one address list, ordered by Sort with the key breaking ties, and makes new
 * unsaved columns on the same connection.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The columns of an address list, in their order.</summary>
    public class ts_DataAddressColumn_C : List<ts_DataAddressColumn>
    {
        private readonly TsDBA m_connection;

        public ts_DataAddressColumn_C(TsDBA connection, int addressPlanId)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataAddressColumn.SelectSql + " WHERE t.AddressPlanId = @p0 ORDER BY t.Sort, t.AddressPlanColId", r => new ts_DataAddressColumn(connection, r), addressPlanId));
        }

        /// <summary>A new column (not yet stored).</summary>
        public ts_DataAddressColumn GetNew()
        {
            // The new column gets Sort 0, Width 0 and font size 10, but no AddressPlanId, and it
            // is not added to this list.
            return new ts_DataAddressColumn(m_connection) { Sort = 0, Width = 0, FontSize = 10 };
        }
    }
}
