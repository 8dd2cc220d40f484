/*
 * Downloads a list of URLs one after another into a folder while a modal window shows progress.
 * Showing the form raises Load, which starts a BackgroundWorker. For each file, DoWork resets the
 * status controls and then blocks in InternalDownloadFile while a WebClient downloads. Progress is
 * passed through ReportProgress so the UI thread updates the controls. When the worker ends, the
 * dialog closes itself with OK, or with Cancel if any file failed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Jalbeno.Update.Core
{
    public class DownloadDialog : Form
    {
        private IContainer components = null;
        private PictureBox picWorld;
        private GroupBox grpDetails;
        private ProgressBar pbDownload;
        private Label lblDownloaded;
        private Label lblFile;
        private BackgroundWorker worker;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadDialog));
            this.picWorld = new PictureBox();
            this.grpDetails = new GroupBox();
            this.lblFile = new Label();
            this.lblDownloaded = new Label();
            this.pbDownload = new ProgressBar();
            this.worker = new BackgroundWorker();
            ((ISupportInitialize)(this.picWorld)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // picWorld
            // 
            this.picWorld.Image = ((Image)(resources.GetObject("picWorld.Image")));
            this.picWorld.Location = new Point(12, 12);
            this.picWorld.Name = "picWorld";
            this.picWorld.Size = new Size(48, 48);
            this.picWorld.TabIndex = 0;
            this.picWorld.TabStop = false;
            // 
            // grpDetails
            // 
            this.grpDetails.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.grpDetails.Controls.Add(this.lblFile);
            this.grpDetails.Controls.Add(this.lblDownloaded);
            this.grpDetails.Controls.Add(this.pbDownload);
            this.grpDetails.Location = new Point(66, 6);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new Size(299, 68);
            this.grpDetails.TabIndex = 1;
            this.grpDetails.TabStop = false;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new Point(6, 13);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new Size(132, 13);
            this.lblFile.TabIndex = 2;
            this.lblFile.Text = "{0} wird heruntergeladen...";
            // 
            // lblDownloaded
            // 
            this.lblDownloaded.AutoSize = true;
            this.lblDownloaded.Location = new Point(6, 31);
            this.lblDownloaded.Name = "lblDownloaded";
            this.lblDownloaded.Size = new Size(109, 13);
            this.lblDownloaded.TabIndex = 0;
            this.lblDownloaded.Text = "({0} - {1} KB / {2} KB)";
            // 
            // pbDownload
            // 
            this.pbDownload.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.pbDownload.Location = new Point(6, 52);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new Size(287, 10);
            this.pbDownload.Style = ProgressBarStyle.Continuous;
            this.pbDownload.TabIndex = 2;
            // 
            // worker
            // 
            this.worker.WorkerReportsProgress = true;
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += new DoWorkEventHandler(this.worker_DoWork);
            this.worker.ProgressChanged += new ProgressChangedEventHandler(this.worker_ProgressChanged);
            this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            // 
            // DownloadDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(377, 85);
            this.ControlBox = false;
            this.Controls.Add(this.grpDetails);
            this.Controls.Add(this.picWorld);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DownloadDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Update wird heruntergeladen";
            this.Load += new EventHandler(this.DownloadDialog_Load);
            ((ISupportInitialize)(this.picWorld)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.ResumeLayout(false);
        }

        public IEnumerable<string> SourceFiles { get; set; }

        public string Destination { get; set; }

        public DownloadDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each file is saved under its own file name inside Destination. The first failure stops
        /// the loop and shows its message. It also sets Cancel, which makes RunWorkerCompleted
        /// report Cancelled.
        /// </summary>
        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                foreach (var sourceFile in SourceFiles)
                {
                    var fileName = Path.GetFileName(sourceFile);
                    InitializeStatusControls(fileName);

                    InternalDownloadFile(sourceFile, Path.Combine(Destination, fileName));
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs on the worker thread, so each control is written through Invoke when required. The
        /// file name is shown, the byte counter is cleared and the bar is reset to 0 before the
        /// next download starts.
        /// </summary>
        private void InitializeStatusControls(string fileName)
        {
            var message = string.Format(FileDownloadingFormat, fileName);
            if (lblFile.InvokeRequired)
            {
                lblFile.Invoke(new UpdateTextDelegate((text) => lblFile.Text = text), message);
            }
            else
            {
                lblFile.Text = message;
            }

            if (lblDownloaded.InvokeRequired)
            {
                lblDownloaded.Invoke(new UpdateTextDelegate((text) => lblDownloaded.Text = text), string.Empty);
            }
            else
            {
                lblDownloaded.Text = string.Empty;
            }

            if (pbDownload.InvokeRequired)
            {
                pbDownload.Invoke(new UpdateProgressbarDelegate((value) => pbDownload.Value = value), 0);
            }
            else
            {
                pbDownload.Value = 0;
            }
        }
        private delegate void UpdateProgressbarDelegate(int value);
        private delegate void UpdateTextDelegate(string text);

        /// <summary>
        /// Packs the byte counts into a DownloadState for ReportProgress, which hands them to
        /// worker_ProgressChanged on the thread that started the worker.
        /// </summary>
        void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            var state = new DownloadState { BytesReceived = e.BytesReceived, TotalBytesToReceive = e.TotalBytesToReceive };
            worker.ReportProgress(e.ProgressPercentage, state);
        }
        private struct DownloadState
        {
            public long BytesReceived { get; set; }
            public long TotalBytesToReceive { get; set; }
        }

        /// <summary>
        /// Stores the error (null on success) before clearing the flag, so the wait loop in
        /// InternalDownloadFile sees it as soon as the loop ends.
        /// </summary>
        void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            m_downloadException = e.Error;
            m_downloading = false;
        }
        private static bool m_downloading = false;
        private static Exception m_downloadException = null;
        private static WebClient m_client;

        /// <summary>
        /// Turns the asynchronous WebClient call into a blocking one. It starts DownloadFileAsync,
        /// then polls m_downloading every 500 ms until client_DownloadFileCompleted clears it. A
        /// stored error is rethrown as a wrapping WebException, which ends the loop in
        /// worker_DoWork.
        /// </summary>
        private void InternalDownloadFile(string source, string destination)
        {
            m_client = new WebClient();
            m_client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
            m_client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);
            m_downloadException = null;
            m_downloading = true;
            m_client.DownloadFileAsync(new Uri(source), destination);

            while (m_downloading)
            {
                System.Threading.Thread.Sleep(500);
            }

            if (m_downloadException != null)
            {
                throw new WebException(m_downloadException.Message, m_downloadException);
            }
        }

        private void UpdateProgressbar(int value)
        {
            if (value < 0)
            {
                value = 0;
            }
            if (value > 100)
            {
                value = 100;
            }
            pbDownload.Value = value;
        }

        /// <summary>
        /// Runs on the UI thread. Each count is shown in bytes, in KB above 10 KB, or in MB above
        /// 10 MB. For example, 20,971,520 of 52,428,800 bytes gives 20 MB / 50 MB.
        /// </summary>
        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pbDownload.Value = e.ProgressPercentage;
            var state = (DownloadState)e.UserState;
            var bytesReceived = (double)state.BytesReceived;
            var unitBytesReceived = "Byte";
            if (state.BytesReceived > 10 * 1024 * 1024)//10MByte
            {
                bytesReceived = state.BytesReceived / 1024.0 / 1024.0;
                unitBytesReceived = "MB";
            }
            else if (state.BytesReceived > 10 * 1024)//10KByte
            {
                bytesReceived = state.BytesReceived / 1024.0;
                unitBytesReceived = "KB";
            }

            var totalBytesToReceive = (double)state.TotalBytesToReceive;
            var unitTotalBytesToReceive = "Byte";
            if (state.TotalBytesToReceive > 10 * 1024 * 1024)//10MByte
            {
                totalBytesToReceive = state.TotalBytesToReceive / 1024.0 / 1024.0;
                unitTotalBytesToReceive = "MB";
            }
            else if (state.TotalBytesToReceive > 10 * 1024)//10KByte
            {
                totalBytesToReceive = state.TotalBytesToReceive / 1024.0;
                unitTotalBytesToReceive = "KB";
            }
            // The percentage is recomputed from the byte counts. {1} and {3} are the received
            // amount and its unit, and {2} and {4} are the total and its unit. The example reads
            // (40% - 20 MB / 50 MB).
            lblDownloaded.Text = string.Format(DownloadStateFormat,
                state.BytesReceived * 100.0 / state.TotalBytesToReceive,
                bytesReceived, totalBytesToReceive,
                unitBytesReceived, unitTotalBytesToReceive);
        }

        /// <summary>
        /// An error, or the cancellation set in worker_DoWork, gives Cancel. Only a run through
        /// every file gives OK.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void DownloadDialog_Load(object sender, EventArgs e)
        {
            worker.RunWorkerAsync();
        }

        private const string FileDownloadingFormat = "{0} wird heruntergeladen...";
        private const string DownloadStateFormat = "({0:0}% - {1:0.##} {3} / {2:0.##} {4})";

        /// <summary>
        /// Shows the dialog modally until the worker closes it, then disposes it. Returns OK only
        /// if every file was downloaded.
        /// </summary>
        public static DialogResult DownloadFile(IEnumerable<string> files, string destination)
        {
            using (var reminder = new DownloadDialog { SourceFiles = files, Destination = destination })
            {
                return reminder.ShowDialog();
            }
        }
    }
}
