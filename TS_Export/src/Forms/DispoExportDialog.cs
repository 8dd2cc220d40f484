/*
 * Lets the user pick a stored export profile, create, edit or delete profiles, and run the
 * selected one in the background. The combo box is bound through bsExports to the list from the
 * export manager, so adding or removing through the binding source keeps the combo box in step. OK
 * disables the form, creates a progress notifier and hands an ExportTask to the background worker.
 * DoWork runs the task, and RunWorkerCompleted re-enables the form, disposes the notifier and
 * reports the outcome. m_notifier is shared by the OK handler, the progress handler and the
 * completion handler.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

using Jalbeno.Core;
using Jalbeno.Core.Events;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Export.Properties;

namespace Jalbeno.Export.Forms
{
    public partial class DispoExportDialog : Form
    {
        private readonly IMessageService m_messageService;
        private readonly IExportManager m_exportManager;
        private ProgressNotifier m_notifier;

        public DispoExportDialog(IMessageService messageService)
        {
            m_messageService =
                messageService;
            
            this.InitializeComponent();

            // In design mode the constructor stops here, so the button images, m_exportManager and
            // the bound list stay unset.
            if (DesignUtilities.InDesignMode)
                return;

            this.cmdNewExport.Image =
                ImageResources.NewDocument;
            this.cmdEditExport.Image =
                ImageResources.Edit;
            this.cmdDeleteExport.Image =
                ImageResources.Delete;

            m_exportManager =
                Dependency.Resolve<IExportManager>();

            this.bsExports.DataSource =
                m_exportManager.GetExportList();
        }

        /// <summary>
        /// A null profile (nothing selected) is ignored. The info text is refreshed only when the
        /// edit form returns OK, because its Cancel button rolls the profile back.
        /// </summary>
        private void ShowEditForm(ts_DataPlanExport export)
        {
            if (export == null)
                return;

            var frm =
                new frmEditExport(export);
            if (DialogResult.OK == frm.ShowDialog())
            {
                this.UpdateInfo(export);
            }
        }

        /// <summary>
        /// Only a Yes answer deletes the stored record and then removes it from the binding source,
        /// which drops it from the combo box.
        /// </summary>
        private void DeleteExport(ts_DataPlanExport export)
        {
            if (export == null)
                return;
            
            var result =
                m_messageService
                    .AskYesNoQuestion(
                        string.Format(
                            Resources.DispoExportDialog_DeleteExportConfirmationMessage,
                            export.Bezeichnung));
            if (result == MessageServiceResult.Yes)
            {
                export.Delete();
                this.bsExports.Remove(export);
            }
        }

        private void UpdateInfo(ts_DataPlanExport export)
        {
            // Clearing first means a null selection leaves the box empty.
            this.txtInfo.Text =
                string.Empty;

            if (export == null)
                return;
            
            var uploadFile =
                export.FtpSettings.UploadFile
                    ? Resources.DispoExportDialog_FtpUploadYes
                    : Resources.DispoExportDialog_FtpUploadNo;
            var msg =
                string.Format(
                    Resources.DispoExportDialog_InfoText,
                    export.Bezeichnung,
                    export.ExportPeriod,
                    export.ExportCastData ? export.CastExportPeriod.ToString() : "-",
                    export.ExportPfad,
                    export.ExportClass,
                    uploadFile);
            // The multiline TextBox breaks lines only on "\r\n".
            this.txtInfo.Text =
                msg.Replace("\n", "\r\n");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var export =
                (cboExport.SelectedItem as ts_DataPlanExport);
            // SelectedItem is taken with "as", so a missing selection gives null and the user is
            // sent back to the combo box.
            if (export == null)
            {
                m_messageService
                    .ShowInformation(Resources.DispoExportDialog_NoExportSelectedMessage);
                cboExport.Focus();
                return;
            }

            // Disabling the form keeps a second click from calling RunWorkerAsync while the worker
            // is busy, which BackgroundWorker rejects with an exception.
            this.Enabled = false;

            m_notifier =
                new ProgressNotifier("Export");
            var task =
                new ExportTask(export)
                {
                    ReportProgress =
                        true
                };
            task.ProgressChanged +=
                this.task_ProgressChanged;

            this.backgroundWorker.RunWorkerAsync(task);
        }

        private void task_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The notifier is null once the completion handler has disposed it, so late progress
            // reports are dropped.
            if (m_notifier == null)
                return;
            m_notifier.SetProgress(e.ProgressPercentage, e.UserState as string);
        }

        private void cmdNewExport_Click(object sender, EventArgs e)
        {
            var frm =
                Dependency.Resolve<CreateExportProfileDialog>();
            frm.DialogController =
                new CreateDispoExportProfileDialogController();

            // Cancelling the wizard creates nothing.
            if (DialogResult.OK != frm.ShowDialog())
                return;

            var export =
                m_exportManager.GetNew();
            export.ExportClass =
                frm.Provider.Id;
            export.Bezeichnung =
                frm.ProfileName;
            export.Bereich =
                "Spielplan";

            string msg;
            // A failed save shows the message, and the profile is neither added to the list nor
            // selected.
            if (!export.Save(out msg))
            {
                m_messageService
                    .ShowError(msg);
                return;
            }

            // The new profile is added and selected before the edit form opens, so the info text
            // follows the edited profile.
            this.bsExports.Add(export);
            this.cboExport.SelectedItem = export;

            // now edit the new export
            this.ShowEditForm(export);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be an ITask. An exception from Run reaches RunWorkerCompleted as
            // e.Error.
            var task = (ITask)e.Argument;

            task.Run();
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The checks run in a fixed order: cancelled first, then error, then success.
            this.Enabled =
                true;

            if (m_notifier != null)
            {
                m_notifier.Dispose();
                // Setting the field to null makes task_ProgressChanged ignore any further reports.
                m_notifier = null;
            }

            if (e.Cancelled)
            {
                m_messageService
                    .ShowInformation(Resources.DispoExportDialog_ExportCancelledMessage);
            }
            else if (e.Error != null)
            {
                m_messageService
                    .ShowErrorWithDetails(Resources.DispoExportDialog_ExportFailedMessage, e.Error);
            }
            else
            {
                m_messageService
                    .ShowInformation(Resources.DispoExportDialog_ExportSuccessfulMessage);
            }
        }

        private void cmdEditExport_Click(object sender, EventArgs e)
        {
            // This is a direct cast: a null selection passes null, which ShowEditForm ignores.
            var export =
                (ts_DataPlanExport)cboExport.SelectedItem;
            this.ShowEditForm(export);
        }

        private void cmdDeleteExport_Click(object sender, EventArgs e)
        {
            var export =
                (ts_DataPlanExport)cboExport.SelectedItem;
            this.DeleteExport(export);
        }

        private void cboExport_SelectedValueChanged(object sender, EventArgs e)
        {
            // This fires whenever the selection changes, including after additions and removals
            // through bsExports.
            this.UpdateInfo((ts_DataPlanExport)cboExport.SelectedItem);
        }
    }
}
