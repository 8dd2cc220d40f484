/*
 * Loads all contract types in one query, sorted by name, each bound to the given connection.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The contract types, ordered by name.</summary>
    public class ts_DataPersContractType_C : List<ts_DataPersContractType>
    {
        public ts_DataPersContractType_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPersContractType.SelectSql + " ORDER BY t.Name", record => new ts_DataPersContractType(connection, record)));
        }
    }
}
