/*
 * Runs one configured plan export as a task. The provider chosen by the export's class writes the
 * files, which are then optionally zipped into one archive and optionally uploaded over FTP.
 * ReportProgress is passed on to the provider and the FTP client, and their progress events are
 * re-raised from this task. The export is either given directly or looked up by name on the
 * current connection. Zip and FTP failures are logged and rethrown to the caller.
 */
using System;
using System.ComponentModel;
using Jalbeno.Framework;
using Jalbeno.Core;
using Common.Logging;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Plan;
using ICSharpCode.SharpZipLib.Zip;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Global;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Jalbeno.Export
{
    public class ExportTask : ITask
    {
        readonly ts_DataPlanExport m_export;
        readonly ILog m_log;

        public ExportTask(ts_DataPlanExport export)
        {
            m_export = export;
            m_log = Dependency.Resolve<ILog>();
        }

        public ExportTask(string exportName)
        {
            // Looks up exports by name; only the first match is used, and no match raises an
            // ArgumentException.
            var exports = new ts_DataPlanExport_C(ts_evt.aktConnection, exportName);
            m_export = exports.FirstOrDefault();

            if (m_export == null)
            {
                throw new ArgumentException(string.Format(Properties.Resources.ExportTask_ExportWithGivenNamenNotFound, exportName));
            }

            m_log = Dependency.Resolve<ILog>();
        }

        public bool ReportProgress { get; set; }

        public event ProgressChangedEventHandler ProgressChanged;

        #region ITask Members

        public void Run()
        {
            IExportManager exportManager = Dependency.Resolve<IExportManager>();

            IActivityExport activityExport =
                exportManager.GetActivityExport(m_export.ExportClass);

            activityExport.ReportsProgress = ReportProgress;
            // The handler is removed again after DoExport returns, so later exports by the same
            // provider do not notify this task.
            activityExport.ProgressChanged += ProviderProgressChanged;


            ExportResult exportResult = activityExport.DoExport(m_export);

            activityExport.ProgressChanged -= ProviderProgressChanged;

            //check wether the files have to be zipped
            var exportFiles = exportResult.ExportedFiles;
            ZipSettings zipSettings = m_export.ZipSettings;
            if (zipSettings.ZipFiles)
            {
                // With zipping on, the FTP step below uploads only the single archive instead of
                // the individual files.
                var zippedExportPath = ZipFiles(m_export.GetResolvedExportPath(), zipSettings, exportResult.ExportedFiles);
                exportFiles = new [] {zippedExportPath};
            }

            //Upload file(s) over ftp if desired
            ts_DataPlanExport.FtpUploadSettings ftpUploadSettings = m_export.FtpSettings;

            // Upload is skipped when disabled or when the settings fail validation; no error is
            // raised in either case.
            if (!ftpUploadSettings.UploadFile ||
                !ftpUploadSettings.Validate())
            {
                return;
            }

            try
            {
                var ftp = new ts_ftp(ftpUploadSettings) { ReportsProgress = ReportProgress };
                ftp.ProgressChanged += ProviderProgressChanged;

                // Files are uploaded one by one in list order; the first failure stops the loop
                // and is logged and rethrown.
                foreach (var ftpFile in exportFiles)
                {
                    ftp.Upload(ftpFile);
                }
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Ftp upload failed!"), ex);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Packs the files into one archive at path combined with ZipName and returns that path.
        /// Entries are named by file name alone, so directory parts are dropped, and each entry
        /// carries the current time rather than the file's own time.
        /// </summary>
        string ZipFiles(string path, ZipSettings zipSettings, IEnumerable<string> files)
        {
            try
            {
                string zipFilePath = Path.Combine(path, zipSettings.ZipName);

                using (var output = new ZipOutputStream(File.Create(zipFilePath)))
                {
                    // Level 9 is the strongest deflate compression SharpZipLib offers.
                    output.SetLevel(9);
                    var buffer = new byte[4096];

                    foreach (string file in files)
                    {
                        var entry = new ZipEntry(Path.GetFileName(file))
                                                 {
                                                     DateTime = DateTime.Now
                                                 };
                        output.PutNextEntry(entry);
                        using (FileStream fileStream = File.OpenRead(file))
                        {
                            int sourceBytes;
                            // Copies in 4096-byte chunks. The final Read returns 0, which writes
                            // nothing and ends the loop.
                            do
                            {
                                sourceBytes = fileStream.Read(buffer, 0, buffer.Length);
                                output.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                            fileStream.Close();
                        }    
                    }

                    output.Finish();
                    output.Close();
                }

                return zipFilePath;
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Zip compression failed!"), ex);
                throw;
            }
        }

        /// <summary>
        /// Re-raises the event with this task as sender, so listeners see the task rather than the
        /// provider or the FTP client.
        /// </summary>
        void ProviderProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }
        }
    }
}
