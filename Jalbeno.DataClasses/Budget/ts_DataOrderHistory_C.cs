/*
 * Loads, in one query, the history entries of a set of orders, sorted newest first.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The history of orders, newest first.</summary>
    public class ts_DataOrderHistory_C : List<ts_DataOrderHistory>
    {
        public ts_DataOrderHistory_C(TsDBA connection, IEnumerable<ts_DataOrder> orders)
        {
            SqlWhere where = new SqlWhere().AddIn("t.OrderId", orders.Select(o => o.OrderId));
            // The OrderHistoryId tiebreak keeps entries with the same CreateAt in a fixed order,
            // with the higher id first.
            AddRange(connection.Load(ts_DataOrderHistory.SelectSql + where + " ORDER BY t.CreateAt DESC, t.OrderHistoryId DESC", record => new ts_DataOrderHistory(connection, record), where.Values));
        }
    }
}
