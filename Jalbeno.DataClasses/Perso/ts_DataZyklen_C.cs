using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>All working time cycles, by name.</summary>
    public class ts_DataZyklen_C : List<ts_DataZyklen>
    {
        public ts_DataZyklen_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataZyklen.SelectSql + " ORDER BY t.Name", record => new ts_DataZyklen(connection, record)));
        }
    }
}
