/*
 * Moves a department's duty-roster period between release statuses, following the workflows set up
 * for the department's release model and the current user's module groups.
 * GetAvailableStatusForCurrentUser lists the target statuses the user can reach. SetPeriodStatus
 * reads the current status through GetDutyRosterPeriodStatus, finds the matching workflows and
 * saves the period with the new status. It then runs the workflows' side effects: copying duty
 * entries from sources and mailing lists or the head of department. Failures before the save
 * return a failed result, while failures after it are collected into the message of a successful
 * result.
 */
namespace Jalbeno.Perso.DutyRosterRelease {
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Jalbeno.Core.Interfaces;
    using Jalbeno.Core.Mailing;
    using Jalbeno.Core.Settings;
    using Jalbeno.DataClasses.Global;
    using Jalbeno.DataClasses.Kontakt;
    using Jalbeno.DataClasses.Perso;
    using Jalbeno.DataClasses.Perso.DutyRosterRelease;
    using Jalbeno.DataClasses.Personal;
    using Jalbeno.Framework;
    using Jalbeno.Framework.Extensions;
    using Jalbeno.Framework.Tools;

    public class DutyRosterReleaseService : IDutyRosterReleaseService {
        /// <summary>
        /// Only used to read the global SendMailAccount for notifications.
        /// </summary>
        private readonly ISettingsService m_settingsService;
        public DutyRosterReleaseService(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        /// <summary>
        /// Yields the ToStatus of every workflow of the model, visible to the user's groups, whose
        /// FromStatus equals currentStatus. Nothing is deduplicated, so two workflows to the same
        /// status yield it twice. Returns empty when the department or its model is null.
        /// </summary>
        public IEnumerable<ts_DataDutyRosterPeriodStatus> GetAvailableStatusForCurrentUser(ts_DataDienstplanArten department, ts_DataDutyRosterPeriodStatus currentStatus) {
            if (department == null || department.DutyRosterReleaseModel == null) {
                return Enumerable.Empty<ts_DataDutyRosterPeriodStatus>();
            }
            var filter = new DutyRosterReleaseWorkflowFilter() {
                DataDutyRosterReleaseModel = department.DutyRosterReleaseModel,
                UserGroups = ts_evt.Security.User.MemberOfModuleGroups
            };
            var workflows = new ts_DataDutyRosterReleaseWorkflow_C(ts_evt.aktConnection, filter);
            return workflows.Where(wf => wf.FromStatus == currentStatus).Select(wf => wf.ToStatus);
        }

        /// <summary>
        /// When expectedCurrentStatus is not null, the change is refused unless the period's
        /// current status is one of its values. A null current status, meaning no period record was
        /// loaded, is compared like any other value.
        /// </summary>
        public OperationResult SetPeriodStatus(ts_DataDienstplanArten department, Zeitraum period, ts_DataDutyRosterPeriodStatus status, IList<ts_DataDutyRosterPeriodStatus> expectedCurrentStatus) {
            if (department.DutyRosterReleaseModel == null) {
                return OperationResult.Failed(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NoReleaseModel);
            }
            var currentStatus = GetDutyRosterPeriodStatus(department, period);
            if (currentStatus == status) {
                return OperationResult.Failed(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_StatusAlreadySet);
            }
            if (expectedCurrentStatus != null && !currentStatus.EqualsAny(expectedCurrentStatus)) {
                return OperationResult.Failed(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NoExpectedStatus);
            }
            var filter = new DutyRosterReleaseWorkflowFilter() {
                DataDutyRosterReleaseModel = department.DutyRosterReleaseModel,
                UserGroups = ts_evt.Security.User.MemberOfModuleGroups,
                FromStatus = currentStatus,
                ToStatus = status
            };
            var workflows = new ts_DataDutyRosterReleaseWorkflow_C(ts_evt.aktConnection, filter);
            // If no workflow leads from the current status to the target status for these groups,
            // the change is refused.
            if (workflows.Count == 0) {
                return OperationResult.Failed(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NoMatchingWorkflow);
            }
            // Several workflows may match. The head of department is notified if any of them sets
            // NotifyHeadOfDepartment, and copy sources and mailing lists are gathered from all of
            // them, skipping nulls.
            var sendNotificationToHeadOfDepartment = workflows.Aggregate(false, (b, workflow) => b | workflow.NotifyHeadOfDepartment);
            var dutyRosterSourceToTransfer = workflows.Where(wf => wf.CopyDutyRosterTarget != null).Select(wf => wf.CopyDutyRosterTarget).ToList();
            var lists = workflows.Where(wf => wf.MailingList != null).Select(wf => wf.MailingList).ToList();
            // The period's own record (the one whose status was read) takes the new status; a record of other days
            // stays, and the period gets a new record.
            var p = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, new[] { department }, period).FirstOrDefault();
            // Example: for a period from the 1st to the 14th, a loaded record running from the 1st
            // to the 31st fails the date check, so a new record is created. Only dates are
            // compared, not times.
            if (p == null || p.Start.Date != period.Start.Date || p.End.Date != period.End.Date)
                p = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection).GetNew();
            p.Start = period.Start;
            p.End = period.End;
            p.Department = department;
            p.Status = status;

            // A failed save returns here, before any duties are copied or mails sent.
            try {
                p.Save();
            } 
            catch (Exception) {
                return OperationResult.Failed(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_SaveOfPeriodFailed);
            }

            string result = String.Empty;
            // One try wraps all copies, so the first failing source skips the rest. The error text
            // goes into the result message rather than making the result a failure.
            try {
                foreach (var source in dutyRosterSourceToTransfer) {
                    ts_DataDienstplanEintrag_C.Copy(ts_evt.aktConnection, period, ts_DataDienstplanEintragArt_C.GetArbeitsplan(), source, department);
                }
            }
            catch (Exception ex) {
                result += String.Format(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_CopyDutiesFailed, ex.Message);
            }

            if (lists.Count > 0 || (sendNotificationToHeadOfDepartment && department.HeadOfDepartment != null)) {
                // Falls back to a default SendMailAccount when no global setting is stored.
                var sendMailAccount = m_settingsService.GetGlobalSetting<SendMailAccount>() ?? new SendMailAccount();
                var mail = new SmtpMailerService(sendMailAccount);
                // Each send has its own try, so a failure mailing the lists does not stop the
                // head-of-department mail.
                if (lists.Count > 0) {
                    try {
                        var body = Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NotificationMessage;
                        var subject = Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NotificationSubject;
                        mail.SendMailTo(lists, subject, body, Enumerable.Empty<string>());
                    }
                    catch (Exception ex) {
                        result = result.AddLine(String.Format(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_SendingNotificationFailed, ex.Message));
                    }
                }
                if (sendNotificationToHeadOfDepartment && department.HeadOfDepartment != null) {
                    try {
                        var body = Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NotificationMessage;
                        var subject = Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_NotificationSubject;
                        mail.SendMailTo(new List<ts_DataPersonal>{department.HeadOfDepartment}, null, null, subject, body);

                    }
                    catch (Exception ex) {
                        result = result.AddLine(String.Format(Properties.Resources.DutyRosterReleaseService_SetPeriodStatus_SendingNotificationFailed2, ex.Message));
                    }
                }
            }

            // Reports success even when copying or mailing failed. The message is empty only if
            // all those steps succeeded.
            return new OperationResult(true, result);
        }

        /// <summary>
        /// Returns null when no period record is loaded for the department and period. Otherwise it
        /// returns the status of the first record, the same record SetPeriodStatus reuses when its
        /// dates match.
        /// </summary>
        public ts_DataDutyRosterPeriodStatus GetDutyRosterPeriodStatus(ts_DataDienstplanArten department, Zeitraum period) {
            var dutyRosterPeriod = new ts_DataDutyRosterPeriod_C(ts_evt.aktConnection, new[] { department }, period).FirstOrDefault();
            if (dutyRosterPeriod == null) {
                return null;
            }
            return dutyRosterPeriod.Status;
        }
    }
}
