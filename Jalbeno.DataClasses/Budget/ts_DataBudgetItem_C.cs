/*
 * Loads all budget items sorted by number at construction and keeps the connection, so that GetNew
 * can create unsaved items bound to it.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Budget
{
    /// <summary>The budget items, by number.</summary>
    public class ts_DataBudgetItem_C : List<ts_DataBudgetItem>
    {
        private readonly TsDBA m_connection;

        public ts_DataBudgetItem_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataBudgetItem.SelectSql + " ORDER BY t.Number", r => new ts_DataBudgetItem(connection, r)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataBudgetItem GetNew()
        {
            // The new item is not added to this list.
            return new ts_DataBudgetItem(m_connection);
        }
    }
}
