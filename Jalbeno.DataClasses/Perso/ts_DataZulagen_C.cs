/*
 * Loads bonus types, either all of them or those a department can use, both ordered by Sort and
 * then Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The bonuses of a department.</summary>
    public class ts_DataZulagen_C : List<ts_DataZulagen>
    {
        /// <summary>All bonus types (the basic data cache's).</summary>
        public ts_DataZulagen_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataZulagen.SelectSql + " ORDER BY t.Sort, t.Name", record => new ts_DataZulagen(connection, record)));
        }

        public ts_DataZulagen_C(TsDBA connection, ts_DataDienstplanArten department)
        {
            // A department gets the bonuses tied to it plus those with no department: for example,
            // department 3 sees rows whose DienstplanArtenID is 3 or NULL.
            AddRange(connection.Load(ts_DataZulagen.SelectSql + " WHERE t.DienstplanArtenID IS NULL OR t.DienstplanArtenID = @p0 ORDER BY t.Sort, t.Name", record => new ts_DataZulagen(connection, record), department.DienstplanArtenID));
        }
    }
}
