/*
 * Loads every personal data category through the SelectSql of the row class, sorted, and creates
 * new rows on the same connection.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The categories of personal data, in their order.</summary>
    public class ts_DataPersDataCategories_C : List<ts_DataPersDataCategories>
    {
        private readonly TsDBA m_connection;

        public ts_DataPersDataCategories_C(TsDBA connection)
        {
            m_connection = connection;
            // Rows are sorted by Sort, and rows with the same Sort by name.
            AddRange(connection.Load(ts_DataPersDataCategories.SelectSql + " ORDER BY t.Sort, t.CategoryName", record => new ts_DataPersDataCategories(connection, record)));
        }

        /// <summary>A new row (not yet stored).</summary>
        public ts_DataPersDataCategories GetNew()
        {
            return new ts_DataPersDataCategories(m_connection);
        }
    }
}
