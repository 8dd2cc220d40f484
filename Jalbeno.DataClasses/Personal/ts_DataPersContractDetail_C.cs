using System.Collections.Generic;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Personal
{
    /// <summary>The notes written in the details of the contracts, offered again when a note is entered.</summary>
    public static class ts_DataPersContractDetail_C
    {
        /// <summary>The travel cost notes used so far (column Memo1), sorted.</summary>
        public static IList<string> GetUsedTravelNotes()
        {
            return GetUsedNotes("Memo1");
        }

        /// <summary>The lodging cost notes used so far (column Memo2), sorted.</summary>
        public static IList<string> GetUsedHotelNotes()
        {
            return GetUsedNotes("Memo2");
        }

        /// <summary>The rehearsal notes used so far (column Memo3), sorted.</summary>
        public static IList<string> GetUsedRehearsalNotes()
        {
            return GetUsedNotes("Memo3");
        }

        /// <summary>The performance notes used so far (column Memo4), sorted.</summary>
        public static IList<string> GetUsedPerformanceNotes()
        {
            return GetUsedNotes("Memo4");
        }

        private static IList<string> GetUsedNotes(string column)
        {
            return ts_evt.aktConnection.Load("SELECT DISTINCT " + column + " FROM PersContractDetail WHERE " + column + " <> '' ORDER BY " + column,
                record => record.GetString(0));
        }
    }
}
