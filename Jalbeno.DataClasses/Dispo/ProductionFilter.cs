using System.Collections.Generic;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>
    /// Selects productions for ts_DataStueck_C: active ones unless WithInactive, with an activity in the
    /// Period, played in one of the Seasons (not counting the rehearsal season with NoRehearsalSeason); FilterByPublishInWeb keeps those published on the web.
    /// </summary>
    public class ProductionFilter
    {
        public Zeitraum? Period { get; set; }

        public IEnumerable<ts_DataSpielzeit> Seasons { get; set; }

        public bool WithInactive { get; set; }

        public bool NoRehearsalSeason { get; set; }

        public bool FilterByPublishInWeb { get; set; }
    }
}
