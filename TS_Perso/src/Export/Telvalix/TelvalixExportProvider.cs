/*
 * Exports wage-type data and roster data for the requested departments into two .asc files in the
 * export folder. The file names follow fixed patterns built from month, year, the current date and
 * an optional provisional suffix. ExportData(configuration) resets a shared log, then runs the
 * wage export followed by the roster export. Each step uses its own exporter, whose progress is
 * forwarded as this provider's ExportProgressChanged event and whose error text is appended to the
 * log. When both are done, a non-empty log is raised once as ExportError, and both file names are
 * returned.
 */
using System;
using System.Linq;
using System.Text;
using Common.Logging;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Export;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Tools;
using Jalbeno.Perso.Properties;
using System.IO;

namespace Jalbeno.Perso.Export.Telvalix
{
	/// <summary>
	/// Lohnartexporter
	/// </summary>
    public class TelvalixExportProvider : IWageDataExportProvider, IConfigurable<string>
    {
        /// <summary>
        /// Format arguments: {0} is the month padded to two digits, {1} the year padded to four,
        /// {2} the current date as yyyyMMdd, and {3} the suffix. For example, month 3 appears as
        /// 03, directly followed by the four-digit year.
        /// </summary>
        private const string DpFilenamePattern = "414_2003_{0:00}{1:0000}_{2:yyyyMMdd}{3}.asc";
        private const string LohnartFilenamePattern = "414_2010_{0:00}{1:0000}_{2:yyyyMMdd}{3}.asc";
        private const string IsProvisionalFilenameSuffix = "_Vorlaeufig";
        /// <summary>
        /// Collects exporter error text during one configuration-based ExportData run. It is
        /// created there, so both private export methods expect it to be non-null.
        /// </summary>
        private StringBuilder m_log;

        /// <summary>
        /// Writes the roster file and returns its full path. Any roster exporter errors are added
        /// to the shared log under their own header.
        /// </summary>
        private String ExportRosterData(DirectoryInfo exportDirectory, ts_DataDienstplanArten[] departments,
            YearMonth month, bool isProvisional)
        {
            string file = Path.Combine(exportDirectory.FullName, string.Format(DpFilenamePattern, month.Month,
                                                                                month.Year, DateTime.Now,
                                                                                isProvisional
                                                                                    ? IsProvisionalFilenameSuffix
                                                                                    : string.Empty));
            
            var exporter = new DienstExporter(departments, month);
            exporter.ExportProgressChanged += exporter_ExportProgressChanged;
            exporter.ExportToFile(file);

            // Only a non-empty error log is recorded, preceded by the roster resource header.
            if (exporter.ErrorLog != null && exporter.ErrorLog.Length > 0)
            {
                m_log.AppendLine(Resources.TelvalixExportProvider_RosterDataLogHeader).AppendLine(exporter.ErrorLog.ToString());
            }

            return file;
        }
        
        /// <summary>
        /// Shared by both exporters. It drops the exporter's own text and reports its percent with
        /// one fixed resource text.
        /// </summary>
        void exporter_ExportProgressChanged(string text, int percent)
        {
            OnExportProgressChanged(percent, Resources.TelvalixExportProvider_ProgressText_WriteData);
        }
        
        /// <summary>
        /// Writes the wage-type file and returns its full path. It reports 0% first, because this
        /// step runs first in ExportData(configuration).
        /// </summary>
        private string ExportWageData(DirectoryInfo exportDirectory, ts_DataDienstplanArten[] departments,
            YearMonth month, bool isProvisional)
        {
            OnExportProgressChanged(0, Resources.TelvalixExportProvider_ProgressText_DataIsLoading);

            var exporter = new LohnartExporter(departments, month);
            exporter.ExportProgressChanged += exporter_ExportProgressChanged;

            var file = Path.Combine(exportDirectory.FullName, string.Format(LohnartFilenamePattern, month.Month,
                                                                                month.Year, DateTime.Now,
                                                                                isProvisional ? IsProvisionalFilenameSuffix : string.Empty));
            exporter.ExportToFile(file);
            if (exporter.ErrorLog != null && exporter.ErrorLog.Length > 0)
            {
                // Wage exporter errors get their own header, so the combined log shows which step
                // each error came from.
                m_log.AppendLine(Resources.TelvalixExportProvider_WageDataLogHeader).AppendLine(exporter.ErrorLog.ToString());
            }
            return file;
        }

        public bool SupportsProgressNotification
        {
            get { return true; }
        }

        public bool SupportsCancellation
        {
            get { return false; }
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed in between
        /// cannot cause a call through null.
        /// </summary>
        private void OnExportProgressChanged(int percent, string text)
        {
            ExportProgressEventHandler exportProgressChanged = ExportProgressChanged;
            if (exportProgressChanged != null)
            {
                exportProgressChanged(text, percent);
            }
        }

        private void OnExportError(string errorMessage)
        {
            ExportErrorEventHandler exportError = ExportError;
            if (exportError != null) exportError(errorMessage);
        }

        public event ExportErrorEventHandler ExportError;
        public event ExportProgressEventHandler ExportProgressChanged;

        public void Cancel()
        {
        }

        public bool IsCancelling
        {
            get { return false; }
        }

        /// <summary>
        /// Unsupported; only the configuration-based overload exports anything.
        /// </summary>
        public void ExportData(string fileName, ts_DataDienstplanArten[] departments, YearMonth month)
        {
            throw new NotSupportedException();
        }
        public ExportResult ExportData(ExportWageDataConfiguration configuration)
        {
            // The export counts as provisional if any department's MAYearMonth lies before the
            // period start. In that case both file names get the provisional suffix.
            var isProvisional = configuration.ExportedDepartments.Any(d => d.MAYearMonth < configuration.ExportedPeriod.Start);
            var exportFolder = configuration.GetExportFolder();

            // A fresh log for each run keeps errors from an earlier call from being reported
            // again.
            m_log = new StringBuilder();
            // The wage file is written before the roster file, and the returned array keeps that
            // order.
            var wagaDataFileName = ExportWageData(exportFolder, configuration.ExportedDepartments,
                                                  configuration.ExportedPeriod.Start, isProvisional);
            var rosterDataFileName = ExportRosterData(exportFolder, configuration.ExportedDepartments,
                                                      configuration.ExportedPeriod.Start, isProvisional);

            var logMessage = m_log.ToString();
            // All collected errors are sent as one ExportError message. The files are still
            // returned afterwards.
            if (logMessage.Length > 0)
            {
                OnExportError(logMessage);
            }


            return new ExportResult
            {
                ExportedFiles = new[]
                {
                    wagaDataFileName,
                    rosterDataFileName
                }
            };
        }

        public WageExportProtocol GetProtocol()
        {
            return null;
        }

        /// <summary>
        /// Returns an empty string rather than null.
        /// </summary>
        public string GetFileName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Ignores its argument, because this provider has no settings.
        /// </summary>
        public void Configure(string configuration)
        {
            
        }

        #region IExportProvider

        public string Id
        {
            get { return this.GetVersionedName(); }
        }

        [LocalizationRequired(false)]
        public string Name
        {
            get { return "NBG"; }
        }

        public string Description
        {
            get { return null; }
        }

        public string Version
        {
            get { return "1"; }
        }

        public string Revision
        {
            get { return "0"; }
        }

        public bool IsObsolete
        {
            get { return false; }
        }

        #endregion
    }
}
