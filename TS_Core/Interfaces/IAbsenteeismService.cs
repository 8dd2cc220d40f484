using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>Absences of persons: copies and the clipboard of absences.</summary>
    public interface IAbsenteeismService
    {
        /// <summary>A new absence (not saved) with the values of the absence.</summary>
        ts_DataPersStatus CopyAbsenteeism(ts_DataPersStatus absence);

        void PutAbsenteeismToClipboard(ts_DataPersStatus absence);

        /// <summary>The absence last put to the clipboard; null for none.</summary>
        ts_DataPersStatus GetAbsenteeismFromClipboard();
    }
}
