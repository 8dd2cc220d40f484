/*
 * Reads monthly time account rows for one contract through ts_DataZeitkontenMonat_C on the
 * session's connection ts_evt.aktConnection. The year debit rows use type JahresSoll. A new row is
 * made by the collection's GetNew, built with type None.
 */
using System.Collections.Generic;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core
{
    /// <summary>The ITimeAccountEntryDataService the contact module registers: time account values in the database of the session.</summary>
    public class TimeAccountEntryDataService : ITimeAccountEntryDataService
    {
        public IList<ts_DataZeitkontenMonat> GetTimeAccountEntriesYearDebit(ts_DataPersContract contract)
        {
            // The collection object itself is returned as the list.
            return new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, contract, ts_DataZeitkontenMonat.eZmType.JahresSoll);
        }

        public ts_DataZeitkontenMonat CreateNewTimeAccountEntry(ts_DataPersContract contract)
        {
            return new ts_DataZeitkontenMonat_C(ts_evt.aktConnection, contract, ts_DataZeitkontenMonat.eZmType.None).GetNew(contract);
        }
    }
}
