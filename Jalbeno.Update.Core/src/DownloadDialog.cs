/*
 * Shows a modal dialog that downloads each given source URI into a destination directory, one file
 * at a time, with per-file progress. The static DownloadFile sets SourceFiles and Destination and
 * blocks in ShowDialog. Load starts the BackgroundWorker, whose DoWork loops over the files and
 * waits on each asynchronous WebClient download by polling static flags that the completion event
 * sets. WebClient progress is forwarded through the worker's ReportProgress, so the labels and the
 * progress bar are updated on the UI thread. RunWorkerCompleted turns the outcome into OK or
 * Cancel and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Jalbeno.Update.Core
{
	/// <summary>
	/// A download dialog to download files from the local or a remote server
	/// </summary>
	public class DownloadDialog : Form
	{
		#region Struct

		/// <summary>
		/// Carries byte counts from the WebClient progress event to the UI-thread handler as
		/// ReportProgress user state.
		/// </summary>
		private struct DownloadState
		{
			public long BytesReceived { get; set; }
			public long TotalBytesToReceive { get; set; }
		}

		#endregion

		#region Fields

		/// <summary>
		/// Static, so all dialog instances share it; set true before each download starts and
		/// cleared by the completion handler, which ends the wait loop.
		/// </summary>
		private static bool m_downloading;
		/// <summary>
		/// Error from the last completed download, or null; reset before each file.
		/// </summary>
		private static Exception m_downloadException;
		private static WebClient m_client;

		/// <summary>
		/// Designer label texts captured in the constructor and reused as format strings for every
		/// status update.
		/// </summary>
		private readonly string m_downloadStateFormatText;
		private readonly string m_fileDownloadingFormatText;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of DownloadDialog class
		/// </summary>
		public DownloadDialog()
		{
			InitializeComponent();

			// Read before any status update overwrites the label texts.
			m_downloadStateFormatText = this.lblDownloaded.Text;
			m_fileDownloadingFormatText = this.lblFile.Text;
		}

		#endregion

		#region Events

		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Files are downloaded strictly in order; the first failure leaves the loop, so
				// the remaining files are skipped.
				foreach (string file in SourceFiles)
				{
					// get the file name
					string fileName = Path.GetFileName(file);

					// initialize status controls
					InitializeStatusControls(fileName);

					// download the file
					InternalDownloadFile(file, Path.Combine(Destination, fileName));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				// Makes RunWorkerCompleted see Cancelled, so the dialog returns Cancel.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Runs on the worker thread, so each control is updated through a synchronous Invoke;
		/// clears the byte label and resets the bar for the new file.
		/// </summary>
		private void InitializeStatusControls(string fileName)
		{
			string fileDownloading = string.Format(m_fileDownloadingFormatText, fileName);

			if (this.lblFile.InvokeRequired)
				this.lblFile.Invoke(new UpdateTextDelegate(text => this.lblFile.Text = text), fileDownloading);
			else
				this.lblFile.Text = fileDownloading;

			if (this.lblDownloaded.InvokeRequired)
				this.lblDownloaded.Invoke(new UpdateTextDelegate(text => this.lblDownloaded.Text = text), string.Empty);
			else
				this.lblDownloaded.Text = string.Empty;

			if (this.pbDownload.InvokeRequired)
				this.pbDownload.Invoke(new UpdateProgressbarDelegate(value => this.pbDownload.Value = value), 0);
			else
				this.pbDownload.Value = 0;
		}

		private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			var state = new DownloadState
			{
				BytesReceived = e.BytesReceived,
				TotalBytesToReceive = e.TotalBytesToReceive
			};

			// ReportProgress raises worker_ProgressChanged on the thread that started the worker,
			// which is the UI thread here.
			worker.ReportProgress(e.ProgressPercentage, state);
		}

		private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			m_downloadException = e.Error;
			// The error is stored before the flag is cleared, so the waiting loop can read it as
			// soon as it exits.
			m_downloading = false;
		}

		private void InternalDownloadFile(string source, string destination)
		{
			// create a new webclient
			m_client = new WebClient();

			// add the events
			m_client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
			m_client.DownloadFileCompleted += new AsyncCompletedEventHandler(client_DownloadFileCompleted);

			m_downloadException = null;
			// Both are reset before DownloadFileAsync, so an early completion cannot be
			// overwritten by this reset.
			m_downloading = true;

			// download file
			m_client.DownloadFileAsync(new Uri(source), destination);

			// wait downloading to complete.
			while (m_downloading)
				Thread.Sleep(500);

			// DownloadFileAsync returns at once, and the loop above blocks this worker thread in
			// 500 ms steps until completion. Any error is rethrown as a WebException that wraps
			// the original, so the catch in DoWork stops the batch.
			if (m_downloadException != null)
				throw new WebException(m_downloadException.Message, m_downloadException);
		}

		/// <summary>
		/// Clamps to 0..100 before assigning the bar; for example, -1 becomes 0 and 120 becomes
		/// 100.
		/// </summary>
		private void UpdateProgressbar(int value)
		{
			if (value < 0)
				value = 0;
			if (value > 100)
				value = 100;

			this.pbDownload.Value = value;
		}

		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			UpdateProgressbar(e.ProgressPercentage);

			var state = (DownloadState)e.UserState;

			string bytesReceivedUnit;
			double bytesReceived = ConvertByteSize(state.BytesReceived, out bytesReceivedUnit);

			string totalBytesUnit;
			double totalBytesToReceive = ConvertByteSize(state.TotalBytesToReceive, out totalBytesUnit);

			// Format arguments: {0} is the percent from raw bytes, {1} and {2} are the scaled
			// received and total sizes, and {3} and {4} are their units.
			this.lblDownloaded.Text = string.Format(m_downloadStateFormatText,
				state.BytesReceived * 100.0 / state.TotalBytesToReceive, bytesReceived, totalBytesToReceive, bytesReceivedUnit, totalBytesUnit);
		}

		/// <summary>
		/// Picks a unit by size: above 10485760 bytes it uses MB, above 10240 bytes KB, otherwise
		/// bytes. For example, 20971520 gives 20 MB, 15360 gives 15 KB and 5000 stays 5000 Byte.
		/// </summary>
		private static double ConvertByteSize(long bytes, out string unit)
		{
			if (bytes > 10485760L)
			{
				unit = "MB";
				return bytes / 1024.0 / 1024.0;
			}
			else if (bytes > 10240L)
			{
				unit = "KB";
				return bytes / 1024.0;
			}
			unit = "Byte";
			return bytes;
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// An exception escaping DoWork and the Cancel flag set there both give Cancel; only a
			// run that finishes every file returns OK.
			if (e.Error != null || e.Cancelled)
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			else
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			// Closing ends ShowDialog in DownloadFile, which then returns this DialogResult.
			this.Close();
		}

		private void DownloadDialog_Load(object sender, EventArgs e)
		{
			// Starting the worker in Load means the downloads begin only once the dialog is shown.
			this.worker.RunWorkerAsync();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the source files
		/// </summary>
		public IEnumerable<string> SourceFiles { get; set; }

		/// <summary>
		/// Gets or sets the destination directory
		/// </summary>
		public string Destination { get; set; }

		#endregion

		#region Delegates

		private delegate void UpdateProgressbarDelegate(int value);
		private delegate void UpdateTextDelegate(string text);

		#endregion

		#region Methods

		/// <summary>
		/// Show the download dialog and start downloading the specified files to the destination directory
		/// </summary>
		/// <param name="files">Files to download</param>
		/// <param name="destination">Destination directory to store them</param>
		/// <returns>One of the Dialog result values indicating whether the downloading is fully completed or not</returns>
		public static DialogResult DownloadFile(IEnumerable<string> files, string destination)
		{
			// Blocks until the worker finishes and closes the form; the using block then disposes
			// the dialog.
			using (DownloadDialog dlg = new DownloadDialog())
			{
				dlg.SourceFiles = files;
				dlg.Destination = destination;
				return dlg.ShowDialog();
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases the unmanaged resources used by the System.Windows.Forms.Form and optionally releases the managed resources
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resource</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadDialog));
			this.picWorld = new System.Windows.Forms.PictureBox();
			this.grpDetails = new System.Windows.Forms.GroupBox();
			this.lblFile = new System.Windows.Forms.Label();
			this.lblDownloaded = new System.Windows.Forms.Label();
			this.pbDownload = new System.Windows.Forms.ProgressBar();
			this.worker = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.picWorld)).BeginInit();
			this.grpDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// picWorld
			// 
			resources.ApplyResources(this.picWorld, "picWorld");
			this.picWorld.Name = "picWorld";
			this.picWorld.TabStop = false;
			// 
			// grpDetails
			// 
			resources.ApplyResources(this.grpDetails, "grpDetails");
			this.grpDetails.Controls.Add(this.lblFile);
			this.grpDetails.Controls.Add(this.lblDownloaded);
			this.grpDetails.Controls.Add(this.pbDownload);
			this.grpDetails.Name = "grpDetails";
			this.grpDetails.TabStop = false;
			// 
			// lblFile
			// 
			resources.ApplyResources(this.lblFile, "lblFile");
			this.lblFile.Name = "lblFile";
			// 
			// lblDownloaded
			// 
			resources.ApplyResources(this.lblDownloaded, "lblDownloaded");
			this.lblDownloaded.Name = "lblDownloaded";
			// 
			// pbDownload
			// 
			resources.ApplyResources(this.pbDownload, "pbDownload");
			this.pbDownload.Name = "pbDownload";
			this.pbDownload.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// worker
			// 
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
			this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
			this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
			// 
			// DownloadDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.grpDetails);
			this.Controls.Add(this.picWorld);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DownloadDialog";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.DownloadDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.picWorld)).EndInit();
			this.grpDetails.ResumeLayout(false);
			this.grpDetails.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picWorld;
		private System.Windows.Forms.GroupBox grpDetails;
		private System.Windows.Forms.ProgressBar pbDownload;
		private System.Windows.Forms.Label lblDownloaded;
		private System.Windows.Forms.Label lblFile;
		private BackgroundWorker worker;
		#endregion
	}
}
