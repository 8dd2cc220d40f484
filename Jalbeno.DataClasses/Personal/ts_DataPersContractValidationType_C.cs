/*
 * Loads all status sequences in one query, ordered by name; each sequence queries its own steps
 * only when first asked for them.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The status sequences of contract types, by name.</summary>
    public class ts_DataPersContractValidationType_C : List<ts_DataPersContractValidationType>
    {
        public ts_DataPersContractValidationType_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPersContractValidationType.SelectSql + " ORDER BY t.Name", record => new ts_DataPersContractValidationType(connection, record)));
        }
    }
}
