using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>All seasons, ordered by start.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataSpielzeit_C")]
    public partial class ts_DataSpielzeit_C : List<ts_DataSpielzeit>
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

        /// <summary>The first (earliest) season overlapping the period; null when there is none.</summary>
        public static ts_DataSpielzeit GetFirstOverlappingSeasons(Zeitraum period)
        {
            return GetOverlappingSeasons(period).FirstOrDefault();
        }

        /// <summary>The season containing the day; null when there is none.</summary>
        public static ts_DataSpielzeit GetSeasonFromDate(DateTime day)
        {
            TsDBA connection = ts_evt.aktConnection;
            return connection.Load(ts_DataSpielzeit.SelectSql + " WHERE t.Start <= @p0 AND t.Ende >= @p1 ORDER BY t.Start",
                record => new ts_DataSpielzeit(connection, record), day, day.Date).FirstOrDefault();
        }

        /// <summary>The season "none" (SpzNr 0) of rows that belong to no season.</summary>
        public static ts_DataSpielzeit GetSeasonNull()
        {
            return new ts_DataSpielzeit(ts_evt.aktConnection, 0, string.Empty);
        }
    }
}
