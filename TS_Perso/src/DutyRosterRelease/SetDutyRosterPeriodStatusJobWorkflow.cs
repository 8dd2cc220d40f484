/*
 * A plain settings holder for a duty roster release workflow. It carries a day count, a from and a
 * to period status, a notify flag, a copy target entry type and a mailing list. Its IDataClass
 * members keep no state: IsNew and IsDirty report false, and Save, Delete and RejectChanges do no
 * storage work.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;

namespace Jalbeno.Perso.DutyRosterRelease {
    public class SetDutyRosterPeriodStatusJobWorkflow : IDataClass, Jalbeno.DataClasses.Perso.DutyRosterRelease.IDutyRosterReleaseWorkflow
    {
        public int NumberOfPassedDays {
            get; set;
        }

        public ts_DataDutyRosterPeriodStatus FromStatus {
            get; set;
        }

        public ts_DataDutyRosterPeriodStatus ToStatus {
            get; set;
        }

        public bool NotifyHeadOfDepartment {
            get; set;
        }

        public ts_DataDienstplanEintragArt CopyDutyRosterTarget {
            get; set;
        }

        public ts_DataVerteiler MailingList {
            get; set;
        }

        /// <summary>
        /// Sets message to null and returns true, so callers always see success.
        /// </summary>
        public bool Save(out string message) {
            message = null;
            return true;
        }

        public bool IsNew {
            get { return false; }
        }

        public bool IsDirty {
            get { return false; }
        }

        public bool Delete() {
            return true;
        }

        public void RejectChanges() {
        }
    }
}
