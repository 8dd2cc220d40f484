/*
 * Runs one wage-data export. The constructor picks the export provider named in the
 * configuration's profile and configures it when the manager reports it as configurable. Run
 * creates the export folder, forwards the provider's progress and error events while the provider
 * exports, stores the provider's protocol and mails the exported files if the profile asks for it.
 * The error log and protocol belong to the task and describe the latest Run.
 * ExportWageDataConfiguration carries the profile, departments, path and period that the provider
 * receives.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Common.Logging;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Kontakt;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Export;
using Jalbeno.Framework.Tools;
using System.Collections.Generic;
using Eg = Jalbeno.DataClasses.Global.ts_evt;
using m = Jalbeno.Perso.Properties.Resources;

namespace Jalbeno.Perso.Export
{
    public class ExportWageDataTask : ITask
    {
        private readonly ExportWageDataConfiguration m_exportConfiguration;
        private readonly IWageDataExportProvider m_provider;
        /// <summary>
        /// Recreated at the start of each Run and filled by provider_ExportError; it stays null
        /// until the first Run, and GetLastErrorLog maps that to an empty string.
        /// </summary>
        private StringBuilder m_errorLog;
        /// <summary>
        /// Set only after ExportData returns, so a failing export leaves the protocol of an earlier
        /// Run, or null, in place.
        /// </summary>
        private WageExportProtocol m_protocol;

        public ExportWageDataTask(ExportWageDataConfiguration exportConfiguration)
        {
            m_exportConfiguration = exportConfiguration;

            var exportManager = Dependency.Resolve<IWageDataExportManager>();
            // The provider name stored in the profile is the lookup key, and GetExportInfo below
            // uses the same key.
            m_provider = exportManager.GetProvider(m_exportConfiguration.ExportProfile.ExportProvider);

            if (m_provider == null)
                throw new ArgumentException(string.Format(m.ExportWageDataTask_ExportProviderNotFound, 
                    m_exportConfiguration.ExportProfile.ExportProvider));

            var exportInfo = exportManager.GetExportInfo(m_exportConfiguration.ExportProfile.ExportProvider);
            // The cast assumes that a provider whose info is configurable implements
            // IConfigurable<string>; it receives the profile's settings as one string.
            if (exportInfo != null && exportInfo.IsConfigurable)
                ((IConfigurable<string>)m_provider).Configure(exportConfiguration.ExportProfile.ExportProviderSettings);
        }

        public bool SupportsCancellation { get { return m_provider.SupportsCancellation; } }

        public bool SupportsProgressNotification { get { return m_provider.SupportsProgressNotification; } }

        public string GetLastErrorLog()
        {
            return m_errorLog == null ? string.Empty : m_errorLog.ToString();
        }

        public WageExportProtocol GetLastProtocol()
        {
            return m_protocol;
        }

        #region ITask implementation

        public event ProgressChangedEventHandler ProgressChanged;
        private void OnProgressChanged(ProgressChangedEventArgs args)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, args);
            }
        }

        private void provider_ExportError(string error)
        {
            m_errorLog.AppendLine(error);
        }

        /// <summary>
        /// Percent becomes ProgressPercentage and text becomes UserState of the forwarded event.
        /// </summary>
        void provider_ExportProgressChanged(string text, int percent)
        {
            var args = new ProgressChangedEventArgs(percent, text);
            OnProgressChanged(args);
        }

        public bool ReportProgress { get; set; }

        public void Run()
        {
            var exportFolder = m_exportConfiguration.GetExportFolder();
            if (!exportFolder.Exists)
                exportFolder.Create();

            // Read once so that the finally block detaches exactly what was attached, even if
            // ReportProgress changes during the export.
            var progressNotificationsEnabled = ReportProgress;

            if (progressNotificationsEnabled)
                m_provider.ExportProgressChanged += provider_ExportProgressChanged;

            // A fresh log is created per run, before the handler is attached, so errors from an
            // earlier Run don't carry over and the handler never sees null.
            m_errorLog = new StringBuilder();
            m_provider.ExportError += provider_ExportError;

            try
            {
                // Blocking call; the provider gets the whole configuration and reports through the
                // attached events while it runs.
                var exportResult = m_provider.ExportData(m_exportConfiguration);
                m_protocol = m_provider.GetProtocol();

                var sendMailSettings = m_exportConfiguration.ExportProfile.SendMailSettings;
                if (sendMailSettings.MailExportedFilesEnabled)
                {
                    SendFilesToMailingLists(exportResult, sendMailSettings);
                }
            }
            finally 
            {
                if (progressNotificationsEnabled)
                    m_provider.ExportProgressChanged -= provider_ExportProgressChanged;

                // Detaching in finally means provider events raised after Run no longer reach this
                // task, also when the export threw.
                m_provider.ExportError -= provider_ExportError;            
            }
        }

        /// <summary>
        /// Sends the mail on a separate thread; Run returns without waiting for it, and mail errors
        /// never reach the task's error log, only the application log (ILog).
        /// </summary>
        private void SendFilesToMailingLists(ExportResult result, SendMailSettings sendMailSettings)
        {
            // Mailing lists are read from the Org module over the current global connection and
            // kept only if their VerteilerID is one of the configured receivers; duplicate IDs
            // collapse in the HashSet.
            var verteiler = new ts_DataVerteiler_C(Eg.aktConnection, withTracking: false, module: ts_Module.Org);
            var targetsLookup = new HashSet<int>(sendMailSettings.MailingReceivers);
            // The query is deferred, so the filter runs when SendMailTo enumerates it, on the mail
            // thread.
            var mailinglist = 
                from v in verteiler 
                where targetsLookup.Contains(v.VerteilerID) 
                select v;

            var service = Dependency.Resolve<IMailerService>();
            var log = Dependency.Resolve<ILog>();
            var subject = string.Format(m.ExportWageDataTask_EmailSubject, m_exportConfiguration.ExportProfile.Name, DateTime.Now);
			var thread = new Thread(() =>
			{
				try
				{
					service.SendMailTo(mailinglist, subject, String.Empty, result.ExportedFiles);
				}
				catch (Exception ex)
				{
					log.Error(_ => _("Mailing the exported files failed!"), ex);
				}
			});
			// The apartment state has to be set before Start; it makes the mail thread a
			// single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
        }

        #endregion
    }

    public class ExportWageDataConfiguration
    {
        public ts_DataWageDataExportProfile ExportProfile { get; set; }
        public ts_DataDienstplanArten[] ExportedDepartments { get; set; }
        public string ExportPath { get; set; }
        public PeriodMonth ExportedPeriod { get; set; }

        public DirectoryInfo GetExportFolder()
        {
            // For example "%TEMP%\Lohn" becomes the temp folder plus \Lohn, and undefined
            // variables stay as written; the directory is only created by Run.
            var expandedPath = Environment.ExpandEnvironmentVariables(ExportPath);
            return new DirectoryInfo(expandedPath);
        }
    }
}
