/*
 * Lets a Zeitraum ask for its overlapping seasons directly, by passing the period on to
 * ts_DataSpielzeit_C.GetOverlappingSeasons.
 */
using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public static class ZeitraumSeasonExtensions
    {
        /// <summary>The seasons overlapping the period.</summary>
        public static IEnumerable<ts_DataSpielzeit> GetOverlappingSeasons(this Zeitraum period)
        {
            return ts_DataSpielzeit_C.GetOverlappingSeasons(period);
        }
    }
}
