/*
 * Reads and acknowledges history entries through the current connection ts_evt.aktConnection. It
 * also builds the cast-note text for a history entry from a resource string.
 */
using System.Collections.Generic;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Dispo.History;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core.History
{
    /// <summary>The change history in the table ActivityHistory, for ts_evt.Security.User.</summary>
    public class HistoryService : IHistoryService
    {
        public IEnumerable<IHistoryEntry> LoadHistoryEntries(HistoryViewSettings settings)
        {
            return new ts_DataActivityHistory_C(ts_evt.aktConnection, settings, ts_evt.Security.User);
        }

        public string GetHistoryCastNote(Jalbeno.DataClasses.Dispo.Perf_Reh kind, System.DateTime date)
        {
            // Kind and date fill the resource text's placeholders in that order, and the date is
            // formatted by the current culture.
            return string.Format(Properties.Resources.HistoryService_GetHistoryCastNote, kind, date);
        }

        public void AcknowledgeChangesForCurrentUser(IHistoryEntry historyEntry)
        {
            // The confirmation is stored under the entry's HistoryID and the current user's name.
            ts_dataLogConfirmation.Confirm(ts_evt.aktConnection, historyEntry.HistoryID, ts_evt.Security.User.UserName);
        }
    }
}
