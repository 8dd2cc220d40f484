/*
 * Loads the columns of one time sheet layout, ordered by their Sort value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The columns of a time sheet layout.</summary>
    public class ts_DataRapportSpalte_C : List<ts_DataRapportSpalte>
    {
        /// <summary>
        /// Takes only the layout's RapportID and passes it to the constructor that loads by key.
        /// </summary>
        public ts_DataRapportSpalte_C(TsDBA connection, ts_DataRapport rapport) : this(connection, rapport.RapportID)
        {
        }

        public ts_DataRapportSpalte_C(TsDBA connection, int rapportId)
        {
            AddRange(connection.Load(ts_DataRapportSpalte.SelectSql + " WHERE t.RapportID = @p0 ORDER BY t.Sort", record => new ts_DataRapportSpalte(connection, record), rapportId));
        }
    }
}
