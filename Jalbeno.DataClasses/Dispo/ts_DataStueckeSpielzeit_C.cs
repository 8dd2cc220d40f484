/*
 * Loads the production-season links of all given seasons in one query, matched on SeasonId; a
 * single season goes through the same path as a one-item list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The productions of some seasons.</summary>
    public class ts_DataStueckeSpielzeit_C : List<ts_DataStueckeSpielzeit>
    {
        public ts_DataStueckeSpielzeit_C(TsDBA connection, ts_DataSpielzeit season)
            : this(connection, new[] { season })
        {
        }

        public ts_DataStueckeSpielzeit_C(TsDBA connection, IEnumerable<ts_DataSpielzeit> seasons)
        {
            // No ORDER BY is added, so the rows come in whatever order the database returns.
            SqlWhere where = new SqlWhere().AddIn("t.SeasonId", seasons.Select(s => s.SpzNr));
            AddRange(connection.Load(ts_DataStueckeSpielzeit.SelectSql + where, record => new ts_DataStueckeSpielzeit(connection, record), where.Values));
        }
    }
}
