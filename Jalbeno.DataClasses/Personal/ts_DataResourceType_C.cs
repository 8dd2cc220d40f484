/*
 * Loads every resource type once, at construction, through the connection, sorted by name, and
 * builds each item from its row.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The resource types, by name.</summary>
    public class ts_DataResourceType_C : List<ts_DataResourceType>
    {
        public ts_DataResourceType_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataResourceType.SelectSql + " ORDER BY t.Name", record => new ts_DataResourceType(connection, record)));
        }
    }
}
