using System.Collections.Generic;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Reads and makes the time account values of contracts. Its members come with the parts that call them.</summary>
    public interface ITimeAccountEntryDataService
    {
        /// <summary>The year targets (debits) of the contract's time accounts.</summary>
        IList<ts_DataZeitkontenMonat> GetTimeAccountEntriesYearDebit(ts_DataPersContract contract);

        /// <summary>A new, unsaved time account value of the contract.</summary>
        ts_DataZeitkontenMonat CreateNewTimeAccountEntry(ts_DataPersContract contract);
    }
}
