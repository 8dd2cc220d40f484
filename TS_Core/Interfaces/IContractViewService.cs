using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The views and dialogs of contracts.</summary>
    public interface IContractViewService
    {
        void ShowContract(ts_DataPersContract contract);

        /// <summary>Saves the contract after the user confirmed what the checks of the contract found; false when it was not saved.</summary>
        bool SaveContract(ts_DataPersContract contract);

        /// <summary>A check object per duty roster entry of the contract's person after the contract's end.</summary>
        IList<ICheckObjects> GetShiftEntryChecksAfterContractEnd(ts_DataPersContract contract);
    }
}
