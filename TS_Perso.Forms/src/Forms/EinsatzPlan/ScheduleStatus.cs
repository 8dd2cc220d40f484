using Jalbeno.DataClasses.Perso;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>The state of an absence entered on a roster entry (of its first shift) as the user reads it.</summary>
    public class ScheduleStatus
    {
        private ScheduleStatus(ts_DataDienstplanEintrag.PlanningStatus status, string displayName)
        {
            Status = status;
            DisplayName = displayName;
        }

        public ts_DataDienstplanEintrag.PlanningStatus Status { get; private set; }

        public string DisplayName { get; private set; }

        /// <summary>The state of the entry's absence; null when the entry has no absence with a state.</summary>
        public static ScheduleStatus GetScheduleStatus(ts_DataDienstplanEintrag entry)
        {
            var status = entry.Status1 & ~ts_DataDienstplanEintrag.PlanningStatus.USER_DEFINED;
            if (status == ts_DataDienstplanEintrag.PlanningStatus.GENERATED || entry.Azt1 == null || entry.Azt1.TimeAccount == null)
                return null;
            string name = entry.Azt1.TimeAccount.Formula == ts_DataZeitkonten.eFormula.SICK ? ShiftNote.GetSickDescription(status) : ShiftNote.GetLeaveDescription(status);
            return string.IsNullOrEmpty(name) ? null : new ScheduleStatus(status, name);
        }
    }
}
