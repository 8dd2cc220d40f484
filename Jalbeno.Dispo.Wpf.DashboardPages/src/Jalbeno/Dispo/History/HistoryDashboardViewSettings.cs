using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses;

namespace Jalbeno.Dispo.History
{
    /// <summary>
    /// The configuration of the history view of the start page (stored as XML): which kinds of change are
    /// shown (new, changed and deleted ones by default), of which page (Source, all when null) and
    /// activity types; the periods are offsets in days from today (open when null).
    /// </summary>
    [XmlRoot]
    public class HistoryDashboardViewSettings
    {
        public HistoryDashboardViewSettings()
        {
            ShowNew = true;
            ShowChanged = true;
            ShowDeleted = true;
            ActivityTypes = new List<string>();
        }

        public bool ShowChanged { get; set; }

        public bool ShowNew { get; set; }

        public bool ShowOld { get; set; }

        public bool ShowOwn { get; set; }

        public bool ShowIrrelevant { get; set; }

        public bool ShowDeleted { get; set; }

        public ts_dataLogConfirmation.eTab? Source { get; set; }

        public int? ActivityPeriodStartOffset { get; set; }

        public int? ActivityPeriodEndOffset { get; set; }

        public int? ChangePeriodStartOffset { get; set; }

        public int? ChangePeriodEndOffset { get; set; }

        /// <summary>Names of activity types; "all" stands for every type.</summary>
        public List<string> ActivityTypes { get; set; }
    }
}
