using System;
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo.History
{
    /// <summary>
    /// Which entries of the change history are shown: of the kinds switched on (new, changed, deleted),
    /// already acknowledged ones only with ShowOld, the user's own changes only with ShowOwn, irrelevant
    /// ones only with ShowIrrelevant; of the page Source (all when null), of activities in the activity
    /// period and of the ActivityTypes (names; "all" or null for every type), changed in the change
    /// period (open bounds when null).
    /// </summary>
    public class HistoryViewSettings
    {
        public bool ShowChanged { get; set; }

        public bool ShowNew { get; set; }

        public bool ShowOld { get; set; }

        public bool ShowOwn { get; set; }

        public bool ShowIrrelevant { get; set; }

        public bool ShowDeleted { get; set; }

        public ts_dataLogConfirmation.eTab? Source { get; set; }

        public DateTime? ActivityPeriodStart { get; set; }

        public DateTime? ActivityPeriodEnd { get; set; }

        public DateTime? ChangePeriodStart { get; set; }

        public DateTime? ChangePeriodEnd { get; set; }

        public List<string> ActivityTypes { get; set; }
    }
}
