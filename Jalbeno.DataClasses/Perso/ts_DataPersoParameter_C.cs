/*
 * Loads staff parameters, either all of them sorted by name or only the row with a given
 * PersoParameterID.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The staff parameters.</summary>
    public class ts_DataPersoParameter_C : List<ts_DataPersoParameter>
    {
        public ts_DataPersoParameter_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataPersoParameter.SelectSql + " ORDER BY t.Name", record => new ts_DataPersoParameter(connection, record)));
        }

        /// <summary>
        /// A key that matches no row leaves the list empty, so callers should check Count or use
        /// FirstOrDefault.
        /// </summary>
        public ts_DataPersoParameter_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataPersoParameter.SelectSql + " WHERE t.PersoParameterID = @p0", record => new ts_DataPersoParameter(connection, record), primaryKey));
        }
    }
}
