/*
 * Loads the season subscriptions whose SpzNr belongs to one of the given seasons, in one query
 * ordered by Bez.
 */
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The subscriptions of some seasons.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataAboSpz_C")]
    public class ts_DataAboSpz_C : List<ts_DataAboSpz>
    {
        public ts_DataAboSpz_C(TsDBA connection, IEnumerable<ts_DataSpielzeit> seasons)
        {
            // seasons is enumerated here to build the IN list of season numbers.
            SqlWhere where = new SqlWhere().AddIn("t.SpzNr", seasons.Select(s => s.SpzNr));
            AddRange(connection.Load(ts_DataAboSpz.SelectSql + where + " ORDER BY t.Bez", record => new ts_DataAboSpz(connection, record), where.Values));
        }
    }
}
