/*
 * Loads all cycles from the database, sorted by name, each bound to the given connection.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The cycles, by name.</summary>
    public class ts_DataZyklen_C : List<ts_DataZyklen>
    {
        public ts_DataZyklen_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataZyklen.SelectSql + " ORDER BY t.Name", r => new ts_DataZyklen(connection, r)));
        }
    }
}
