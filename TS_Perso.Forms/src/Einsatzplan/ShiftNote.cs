using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>An absence of a contract's person to note down (the leave or sickness notes): its period, type, state and the days it counts.</summary>
    public class ShiftNote
    {
        public ts_DataPersContract Contract { get; set; }

        /// <summary>The text the person applied with.</summary>
        public string ApplicationText { get; set; }

        public Zeitraum Period { get; set; }

        /// <summary>The type of the absence (of the first shift).</summary>
        public ts_DataAZTypen Shift1 { get; set; }

        public ts_DataDienstplanEintrag.PlanningStatus Status1 { get; set; }

        /// <summary>The days (or minutes) the absence counts on its time account.</summary>
        public double CalculatableDays { get; set; }

        /// <summary>What the state means for a leave.</summary>
        public static string GetLeaveDescription(ts_DataDienstplanEintrag.PlanningStatus status)
        {
            switch (status)
            {
                case ts_DataDienstplanEintrag.PlanningStatus.Beantragt_256:
                    return Resources.ShiftNote_LeaveApplied;
                case ts_DataDienstplanEintrag.PlanningStatus.Genehmigt_512:
                    return Resources.ShiftNote_LeaveGranted;
                case ts_DataDienstplanEintrag.PlanningStatus.Krank_1024:
                    return Resources.ShiftNote_LeaveSick;
                case ts_DataDienstplanEintrag.PlanningStatus.ReturnFromHealth:
                    return Resources.ShiftNote_LeaveReturn;
                default:
                    return string.Empty;
            }
        }

        /// <summary>What the state means for a sickness.</summary>
        public static string GetSickDescription(ts_DataDienstplanEintrag.PlanningStatus status)
        {
            switch (status)
            {
                case ts_DataDienstplanEintrag.PlanningStatus.Beantragt_256:
                    return Resources.ShiftNote_SickNotified;
                case ts_DataDienstplanEintrag.PlanningStatus.Genehmigt_512:
                    return Resources.ShiftNote_SickCertified;
                case ts_DataDienstplanEintrag.PlanningStatus.Krank_1024:
                    return Resources.ShiftNote_SickReported;
                case ts_DataDienstplanEintrag.PlanningStatus.ReturnFromHealth:
                    return Resources.ShiftNote_SickReturn;
                default:
                    return string.Empty;
            }
        }

        /// <summary>The title with the person (and the period with withPeriod), e.g. as the name of the note's document.</summary>
        public string ToString(string title, bool withPeriod)
        {
            string text = (title + " " + (Contract == null ? string.Empty : Contract.PersonName)).Trim();
            return withPeriod ? text + " " + Period.PrettyPrint() : text;
        }

        /// <summary>The type of the absence, the person and the period.</summary>
        public override string ToString()
        {
            return ToString(Shift1 == null ? string.Empty : Shift1.Name, true);
        }
    }
}
