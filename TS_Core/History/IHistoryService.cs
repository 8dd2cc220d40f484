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
    }
}
