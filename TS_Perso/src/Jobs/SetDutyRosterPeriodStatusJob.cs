/*
 * Sets a new duty roster period status for one Monday-to-Sunday week, found by counting a
 * configured number of days back from today. The job acts only when its required switch is set.
 * Run checks the switch, the stored settings, the Enabled flag and Validate in that order, and it
 * logs and returns at the first check that fails. SetDutyRosterPeriodStatus then asks the release
 * service to set the status for each cached department that has a release model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Common.Logging;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.Framework;
using Jalbeno.Framework.CommandLineParser.Arguments;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.DutyRosterRelease;
using Jalbeno.Perso.Properties;

namespace Jalbeno.Perso.Jobs
{
    public class SetDutyRosterPeriodStatusJob : IJob
    {
        private readonly ISettingsService m_settingsService;
        private readonly ILog m_log;
        private readonly IDutyRosterReleaseService m_dutyRosterReleaseService;

        public SetDutyRosterPeriodStatusJob(ISettingsService settingsService, ILog log, IDutyRosterReleaseService dutyRosterReleaseService)
        {
            m_settingsService = settingsService;
            m_log = log;
            m_dutyRosterReleaseService = dutyRosterReleaseService;
        }

        public string Name => Resources.SetDutyRosterPeriodStatusJob_Name;

        public string Description => Resources.SetDutyRosterPeriodStatusJob_Description;
        public IEnumerable<Argument> GetArguments()
        {
            return new[]
            {
                new SwitchArgument(' ', "setdutyrosterperiodstatus", false)
                {
                    Optional = false
                }
            };
        }
        public void Run(IEnumerable<Argument> parsedArguments)
        {
            // The switch must be present, parsed and true. Otherwise the job returns without
            // logging anything.
            var arg = parsedArguments.FirstOrDefault(a => a.LongName == "setdutyrosterperiodstatus") as SwitchArgument;
            if (arg == null || !arg.Parsed || !arg.Value)
                return;

            var settings = m_settingsService.GetGlobalSetting<RunSetDutyRosterPeriodStatusJobSettings>();
            if (settings == null)
            {
                m_log.Error("Einstellungen nicht vorhanden.");
                return;
            }

            if (!settings.Enabled)
            {
                m_log.Info("Auftrag ist deaktiviert.");
                return;
            }

            // JobTools builds the parameters from the settings, and a null result is treated the
            // same as a failed Validate.
            var parameters = JobTools.CreateSetDutyRosterPeriodStatusJobParameters(settings);

            if (parameters == null || !parameters.Validate())
            {
                m_log.Error("Einstellungen sind Fehlerhaft.");
                return;
            }

            // Exceptions are logged and not rethrown. Because the catch is outside the department
            // loop, a throw skips every department not yet handled.
            try
            {
                SetDutyRosterPeriodStatus(parameters);
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Setzen vom Status fehlgeschlagen", ex));
            }
        }
        private void SetDutyRosterPeriodStatus(SetDutyRosterPeriodStatusJobParameters parameters)
        {
            Zeitraum period;

            // Only departments with a release model take part, and the list is built once before
            // any status changes.
            var departments = ((IEnumerable<ts_DataDienstplanArten>)ts_evt.BasicCache.GetData_C<ts_DataDienstplanArten_C>(ts_BasicData.DienstplanArten))
                .Where(d => d.DutyRosterReleaseModel != null)
                .ToList();

            // The anchor date is PassedNumberOfDays before today, e.g. 10 days before a Friday is
            // a Tuesday. GetLastWeekday picks the Monday that starts the period from there.
            var monday = DateTime.Today.AddDays(-parameters.PassedNumberOfDays)
                .GetLastWeekday(DayOfWeek.Monday);

            var sunday = monday.GetNextWeekday(DayOfWeek.Sunday);

            period = new Zeitraum(monday, sunday);

            foreach (var department in departments)
            {
                var result = m_dutyRosterReleaseService
                    .SetPeriodStatus(department, period, parameters.NewStatus, parameters.RequiredCurrentStatus);

                // A failed result is logged as an error and the loop goes on to the next
                // department. A success that still carries a message is logged as a warning.
                if (!result.Success)
                {
                    m_log.Error(m => m("Setzen vom Status fehlgeschlagen ({0}, {1}, {2}.".Add(result.Message, " "), department, period, parameters.NewStatus));
                }
                else if (!string.IsNullOrEmpty(result.Message))
                {
                    m_log.Warn(m => m("Setzen vom Status erfolgreich. Es sind aber Probleme aufgetreten. ({0}, {1}, {2}.".Add(result.Message, " "), department, period, parameters.NewStatus));
                }
            }
        }
    }
    /// <summary>
    /// Holds the input for one run: the status to set, the statuses passed along as the required
    /// current ones, and how many days back the period lies.
    /// </summary>
    public class SetDutyRosterPeriodStatusJobParameters
    {
        public List<ts_DataDutyRosterPeriodStatus> RequiredCurrentStatus { get; set; }

        public ts_DataDutyRosterPeriodStatus NewStatus { get; set; }

        public int PassedNumberOfDays { get; set; }

        /// <summary>
        /// Returns false if NewStatus is missing, if the required list is null or empty, if
        /// NewStatus EqualsAny of the required statuses, or if the day count is zero or less, e.g.
        /// PassedNumberOfDays 0.
        /// </summary>
        public bool Validate()
        {
            if (NewStatus == null)
                return false;

            if (RequiredCurrentStatus == null || RequiredCurrentStatus.Count == 0)
                return false;

            if (NewStatus.EqualsAny(RequiredCurrentStatus))
                return false;

            if (PassedNumberOfDays <= 0)
                return false;

            return true;
        }
    }
    /// <summary>
    /// XML-serializable settings record. The nullable ids let a copy target or mailing list stay
    /// unset.
    /// </summary>
    [XmlRoot]
    public class WorkflowSetting
    {
        public int FromStatusId { get; set; }

        public int ToStatusId { get; set; }

        public bool NotifyHeadOfDepartment { get; set; }

        public int? CopyDutyRosterTargetId { get; set; }

        public int? MailingListId { get; set; }

        public int NumberOfPassedDays { get; set; }
    }
}
