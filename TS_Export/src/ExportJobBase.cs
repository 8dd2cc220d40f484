/*
 * Runs an export and reports how it ended according to ExportNotificationSettings. Run calls the
 * subclass's DoExport with the arguments. It then calls Notify once: with ExportDone on success,
 * or with ExportFailed just before rethrowing the exception. Notify writes to the log and sends
 * mail only for a channel whose setting is enabled for exactly that condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using Jalbeno.Core.Jobs;
using Jalbeno.Core.Mailing;
using Jalbeno.Core.Settings;
using Jalbeno.Framework.CommandLineParser.Arguments;

namespace Jalbeno.Export
{
    /// <summary>
    /// Base of the export jobs: runs the export and reports its end, as the global
    /// <see cref="ExportNotificationSettings"/> ask, to the log and by mail.
    /// </summary>
    public abstract class ExportJobBase : IJob
    {
        private readonly ILog m_log;
        private readonly ISettingsService m_settingsService;

        protected ExportJobBase(ILog log, ISettingsService settingsService)
        {
            m_log = log;
            m_settingsService = settingsService;
        }

        public abstract string Name { get; }

        public abstract string Description { get; }

        public abstract IEnumerable<Argument> GetArguments();

        protected abstract void DoExport(IEnumerable<Argument> parsedArguments);

        public void Run(IEnumerable<Argument> parsedArguments)
        {
            // Materializes the arguments once, because they are read here for the summary and read
            // again by DoExport.
            var arguments = parsedArguments.ToList();
            // Only parsed string-valued arguments appear, one per line as "LongName: Value"; an
            // argument named target parsed with the value out gives "target: out". Other argument
            // types are left out, and with none the summary is an empty string.
            string input = string.Join(Environment.NewLine, arguments.OfType<ValueArgument<string>>().Where(a => a.Parsed).Select(a => a.LongName + ": " + a.Value));
            // Missing global settings fall back to a fresh ExportNotificationSettings.
            var settings = m_settingsService.GetGlobalSetting<ExportNotificationSettings>() ?? new ExportNotificationSettings();
            try
            {
                DoExport(arguments);
            }
            catch (Exception ex)
            {
                // The failure texts receive the job name, the argument summary, the exception
                // message and the exception itself.
                Notify(settings, ExportNotifyCondition.ExportFailed,
                    string.Format(Properties.Resources.ExportJobBase_NotifyJobFailedEventLogText, Name, input, ex.Message, ex),
                    string.Format(Properties.Resources.ExportJobBase_NotifyJobFailedMailSubject, Name),
                    string.Format(Properties.Resources.ExportJobBase_NotifyJobFailedMailMessage, Name, input, ex.Message, ex));
                // Rethrowing with throw; keeps the original stack trace, and the done notification
                // below is never reached.
                throw;
            }

            Notify(settings, ExportNotifyCondition.ExportDone,
                string.Format(Properties.Resources.ExportJobBase_NotifyJobDoneEventLogText, Name, input, Properties.Resources.ExportNotifyCondition_ExportDone),
                string.Format(Properties.Resources.ExportJobBase_NotifyJobDoneMailSubject, Name),
                string.Format(Properties.Resources.ExportJobBase_NotifyJobDoneMailMessage, Name, input, Properties.Resources.ExportNotifyCondition_ExportDone));
        }

        private void Notify(ExportNotificationSettings settings, ExportNotifyCondition condition, string logText, string mailSubject, string mailMessage)
        {
            // The condition is compared with ==, so one setting reports either failures or
            // completions; failures are logged as errors and completions as info.
            if (settings.WriteToLogEnabled && settings.WriteToLogCondition == condition)
            {
                if (condition == ExportNotifyCondition.ExportFailed)
                    m_log.Error(logText);
                else
                    m_log.Info(logText);
            }

            // Mail is sent only when a sender account is set. Any error while sending is logged
            // and swallowed, so a failed mail never replaces the export's own result or exception.
            if (settings.SendEmailEnabled && settings.SendEmailCondition == condition && settings.SenderAccount != null)
            {
                try
                {
                    new SmtpMailerService(settings.SenderAccount).SendMailTo(settings.EmailReceiver, mailSubject, mailMessage);
                }
                catch (Exception ex)
                {
                    // Common.Logging formats this message only when error logging is enabled.
                    m_log.Error(m => m("Sending the notification of job {0} failed.", Name), ex);
                }
            }
        }
    }
}
