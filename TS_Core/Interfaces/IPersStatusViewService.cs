using System.Collections.Generic;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of absences.</summary>
    public interface IPersStatusViewService
    {
        /// <summary>Shows the absence to be edited; true when the user saved it.</summary>
        bool OpenPersStatusDetailsDialog(ts_DataPersStatus status);

        /// <summary>Shows the overlaps of absences for the user to decide on; canceled when the user cancels.</summary>
        OperationResult ShowPersStatusOperlaps(IList<ICheckObjects> checkObjects);
    }
}
