using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.Core.SUPA
{
    /// <summary>The IAbsenteeismService registered by the program start: the clipboard holds the absence last copied in this program.</summary>
    public class AbsenteeismService : IAbsenteeismService
    {
        private ts_DataPersStatus m_clipboard;

        public ts_DataPersStatus CopyAbsenteeism(ts_DataPersStatus absence)
        {
            return absence == null ? null : absence.CopyAsNew();
        }

        public void PutAbsenteeismToClipboard(ts_DataPersStatus absence)
        {
            m_clipboard = absence;
        }

        public ts_DataPersStatus GetAbsenteeismFromClipboard()
        {
            return m_clipboard;
        }
    }
}
