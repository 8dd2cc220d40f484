/*
 * Loads all salutations, ordered by their AnredeID, each bound to the given connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The salutations.</summary>
    public class ts_DataAnrede_C : List<ts_DataAnrede>
    {
        public ts_DataAnrede_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataAnrede.SelectSql + " ORDER BY t.AnredeID", record => new ts_DataAnrede(connection, record)));
        }
    }
}
