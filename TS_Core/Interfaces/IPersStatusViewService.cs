using Jalbeno.DataClasses.Perso;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The dialogs of a person's status (absence).</summary>
    public interface IPersStatusViewService
    {
        /// <summary>Opens the status to edit (a new one to add); true when it was saved.</summary>
        bool OpenPersStatusDetailsDialog(ts_DataPersStatus status);
    }
}
