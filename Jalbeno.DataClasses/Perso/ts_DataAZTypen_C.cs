/*
 * Loads shift and absence types by appending a filter and order to the select text of
 * ts_DataAZTypen. Either all types are loaded, sorted by Sort and then Name, or only the one with
 * a given AZTNr.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The shift and absence types.</summary>
    public class ts_DataAZTypen_C : List<ts_DataAZTypen>
    {
        public ts_DataAZTypen_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataAZTypen.SelectSql + " ORDER BY t.Sort, t.Name", record => new ts_DataAZTypen(connection, record)));
        }

        /// <summary>
        /// A key that matches no row gives an empty list.
        /// </summary>
        public ts_DataAZTypen_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataAZTypen.SelectSql + " WHERE t.AZTNr = @p0", record => new ts_DataAZTypen(connection, record), primaryKey));
        }
    }
}
