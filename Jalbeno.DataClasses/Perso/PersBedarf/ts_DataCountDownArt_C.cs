/*
 * Loads every count-down kind through the given connection, ordered by CountDownArtID.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso.PersBedarf
{
    /// <summary>The kinds of count-downs, by number.</summary>
    public class ts_DataCountDownArt_C : List<ts_DataCountDownArt>
    {
        public ts_DataCountDownArt_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataCountDownArt.SelectSql + " ORDER BY t.CountDownArtID", record => new ts_DataCountDownArt(connection, record)));
        }
    }
}
