using System.Collections.Generic;
using Jalbeno.DataClasses.Dispo.History;

namespace Jalbeno.Core.History
{
    /// <summary>The change history of the activities for the logged-in user.</summary>
    public interface IHistoryService
    {
        IEnumerable<IHistoryEntry> LoadHistoryEntries(HistoryViewSettings settings);

        /// <summary>Marks the entry as seen by the user, so that it counts as old from then on.</summary>
        void AcknowledgeChangesForCurrentUser(IHistoryEntry historyEntry);

        /// <summary>The note the activity's history gets for a change of its cast (of a performance or rehearsal on the date).</summary>
        string GetHistoryCastNote(Jalbeno.DataClasses.Dispo.Perf_Reh kind, System.DateTime date);
    }
}
