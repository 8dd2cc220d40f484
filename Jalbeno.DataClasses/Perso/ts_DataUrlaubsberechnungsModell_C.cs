/*
 * Loads the leave model with a given ModellID; the list holds that model, or nothing for an
 * unknown key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Leave and anniversary models.</summary>
    public class ts_DataUrlaubsberechnungsModell_C : List<ts_DataUrlaubsberechnungsModell>
    {
        public ts_DataUrlaubsberechnungsModell_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataUrlaubsberechnungsModell.SelectSql + " WHERE t.ModellID = @p0", record => new ts_DataUrlaubsberechnungsModell(connection, record), primaryKey));
        }
    }
}
