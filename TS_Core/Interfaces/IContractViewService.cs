using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The views and dialogs of contracts.</summary>
    public interface IContractViewService
    {
        void ShowContract(ts_DataPersContract contract);

        /// <summary>
        /// Lets the user add a contract for the period (of the person and work area, when given; perfReh is the work area of
        /// the planner's row, casting tells that a cast planner asks), placed at persSort in its work area; null when none was added.
        /// </summary>
        ts_DataPersContract AddContract(Jalbeno.Framework.Tools.Zeitraum period, ts_DataPersonal person = null, Jalbeno.DataClasses.Perso.ts_DataArbeitsbereich perfReh = null, int persSort = 0, bool casting = false);

        /// <summary>Saves the contract after the user confirmed what the checks of the contract found; false when it was not saved.</summary>
        bool SaveContract(ts_DataPersContract contract);

        /// <summary>A check object per duty roster entry of the contract's person after the contract's end.</summary>
        IList<ICheckObjects> GetShiftEntryChecksAfterContractEnd(ts_DataPersContract contract);
    }
}
