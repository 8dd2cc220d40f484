/*
 * Loads time sheet layouts, either all of them sorted by name or only the one with a given
 * RapportID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The time sheet layouts.</summary>
    public class ts_DataRapport_C : List<ts_DataRapport>
    {
        public ts_DataRapport_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataRapport.SelectSql + " ORDER BY t.Name", record => new ts_DataRapport(connection, record)));
        }

        /// <summary>
        /// An unknown key leaves the list empty, so callers must check Count or use FirstOrDefault.
        /// </summary>
        public ts_DataRapport_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataRapport.SelectSql + " WHERE t.RapportID = @p0", record => new ts_DataRapport(connection, record), primaryKey));
        }
    }
}
