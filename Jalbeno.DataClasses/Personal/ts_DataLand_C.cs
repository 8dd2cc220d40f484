/*
 * Loads every country row in a single query at construction, ordered by name, and does not refresh
 * the list later.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The countries, by name.</summary>
    public class ts_DataLand_C : List<ts_DataLand>
    {
        public ts_DataLand_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataLand.SelectSql + " ORDER BY t.Name", record => new ts_DataLand(connection, record)));
        }
    }
}
