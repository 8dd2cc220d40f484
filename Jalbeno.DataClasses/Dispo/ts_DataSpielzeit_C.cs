using System.Collections.Generic;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All seasons, ordered by start.</summary>
    public class ts_DataSpielzeit_C : List<ts_DataSpielzeit>
    {
        public ts_DataSpielzeit_C(TsDBA connection)
        {
            AddRange(connection.Load(ts_DataSpielzeit.SelectSql + " ORDER BY t.Start", record => new ts_DataSpielzeit(connection, record)));
        }

        /// <summary>The seasons whose period overlaps the given one, ordered by start.</summary>
        public static IEnumerable<ts_DataSpielzeit> GetOverlappingSeasons(Zeitraum period)
        {
            TsDBA connection = ts_evt.aktConnection;
            return connection.Load(ts_DataSpielzeit.SelectSql + " WHERE t.Start <= @p1 AND t.Ende >= @p0 ORDER BY t.Start",
                record => new ts_DataSpielzeit(connection, record), period.Start, period.End);
        }

        /// <summary>The season (of the basic data) whose period holds the date; null when none does.</summary>
        public static ts_DataSpielzeit GetSeasonFromDate(System.DateTime date)
        {
            return System.Linq.Enumerable.FirstOrDefault(ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season), s => s.Period.ContainsDate(date));
        }

        /// <summary>The season "none" (SpzNr 0) of rows that belong to no season.</summary>
        public static ts_DataSpielzeit GetSeasonNull()
        {
            return new ts_DataSpielzeit(ts_evt.aktConnection, 0, string.Empty);
        }
    }
}
