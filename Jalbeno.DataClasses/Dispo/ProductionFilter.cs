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

        /// <summary>Only productions of these genres.</summary>
        public IEnumerable<ts_DataTyp> Genre { get; set; }

        public IEnumerable<ts_DataSpielzeit> Seasons { get; set; }

        public bool WithInactive { get; set; }

        public bool NoRehearsalSeason { get; set; }

        public bool FilterByPublishInWeb { get; set; }

        /// <summary>One season instead of Seasons (reads the first of Seasons).</summary>
        public ts_DataSpielzeit Season
        {
            get { return Seasons == null ? null : System.Linq.Enumerable.FirstOrDefault(Seasons); }
            set { Seasons = value == null ? null : new[] { value }; }
        }

        /// <summary>Keeps the joker production (the placeholder production with number 0 or below); true by default.</summary>
        public bool WithJoker { get; set; } = true;

        /// <summary>Keeps the empty production (a placeholder with number 0 or below); true by default.</summary>
        public bool WithEmpty { get; set; } = true;

        /// <summary>Only productions with an activity (in the period, when one is given) in which one of these persons is cast.</summary>
        public IEnumerable<Personal.ts_DataPersonal> CastedPersons { get; set; }
    }
}
