using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Framework.Tools.Extensions
{
    /// <summary>The seasons of periods.</summary>
    public static class SeasonExtensions
    {
        /// <summary>The seasons each period overlaps, per period in the order of the seasons (a season may come more than once).</summary>
        public static IEnumerable<ts_DataSpielzeit> AsSeasons(this IEnumerable<Zeitraum> periods)
        {
            List<ts_DataSpielzeit> seasons = ts_evt.BasicCache.GetData_C<ts_DataSpielzeit_C>(ts_BasicData.Season).ToList();
            return periods.SelectMany(p => seasons.Where(s => s.Period.OverlapsWith(p)));
        }
    }
}
