using Jalbeno.DataClasses.Kontakt;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>A step of a release model: from a status to another, with what happens then (copy the roster, notify).</summary>
    public interface IDutyRosterReleaseWorkflow : IDataClass
    {
        ts_DataDutyRosterPeriodStatus FromStatus { get; set; }

        ts_DataDutyRosterPeriodStatus ToStatus { get; set; }

        bool NotifyHeadOfDepartment { get; set; }

        /// <summary>The roster kind the work plan is copied into at this step; null for none.</summary>
        ts_DataDienstplanEintragArt CopyDutyRosterTarget { get; set; }

        /// <summary>The mailing list notified at this step; null for none.</summary>
        ts_DataVerteiler MailingList { get; set; }
    }
}
