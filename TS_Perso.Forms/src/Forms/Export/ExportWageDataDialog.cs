/*
 * Shows a dialog that exports wage data for chosen departments and a month range, using a stored
 * export profile. On load it fills the department list and the profile lookup, and picking a
 * profile fills the export folder and an info text. Start reads the controls into an
 * ExportWageDataConfiguration and checks it with the user. It then runs an ExportWageDataTask on a
 * BackgroundWorker, whose progress and result come back to the UI thread. The Enabled state of the
 * start button drives the other inputs, so the form is locked while the worker is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common.Logging;
using DevExpress.XtraEditors.Repository;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Security;
using Jalbeno.Perso.Export;

namespace Jalbeno.Perso.Forms.Export
{
    /// <summary>
    /// Dialog zur Buchungsdatenerstellung 
    /// </summary>
    public class ExportWageDataDialog : Form
    {
        /// <summary>
        /// Used for every information, error and yes/no prompt the dialog shows.
        /// </summary>
        private readonly IMessageService m_messageService;

        /// <summary> 
        /// Benötigte Designervariable. 
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Profile collection loaded in LoadExportProfiles; it backs bsProfiles and supplies new
        /// profiles in AddNewProfile.
        /// </summary>
        private ts_DataWageDataExportProfile_C m_profiles;
        /// <summary>
        /// Kept in the same order as the items of lstDepartments, so a checked index in the list is
        /// also an index into this list.
        /// </summary>
        private List<ts_DataDienstplanArten> m_departments;
        /// <summary>
        /// Set for each run in ExecuteExportJob and read again in
        /// backgroundWorker_RunWorkerCompleted to unhook progress and fetch the protocol and error
        /// log.
        /// </summary>
        private ExportWageDataTask m_exportTask;

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        /// <param name="messageService"></param>
        public ExportWageDataDialog(IMessageService messageService)
        {
            // Stored before InitializeComponent because the handlers wired there can prompt the
            // user.
            m_messageService = messageService;

            InitializeComponent();
            // Needs the controls from InitializeComponent; the profile data itself only arrives
            // later, in the Load handler.
            InitializeProfileBox();
            InitializeBindings();
            // Runs after the bindings exist, so the start button's idle state reaches every bound
            // control.
            UpdateGui();
        }

        /// <summary>
        /// Richtet Datenbindungen zwischen den Datenbindungselementen auf dem
        /// Formular und dem Element ein, das die Einstellgrößen enthält.
        /// </summary>
        private void InitializeBindings()
        {
            // Each binding copies btnStartExport.Enabled into another control, so UpdateGui locks
            // the whole input area just by disabling the start button.
            cboProfile.DataBindings.Add("Enabled", btnStartExport, "Enabled");
            PickerStart.DataBindings.Add("Enabled", btnStartExport, "Enabled");
            PickerEnd.DataBindings.Add("Enabled", btnStartExport, "Enabled");
            lstDepartments.DataBindings.Add("Enabled", btnStartExport, "Enabled");
            llblSelectAllDepartments.DataBindings.Add("Enabled", btnStartExport, "Enabled");
            folderTextBox.DataBindings.Add("Enabled", btnStartExport, "Enabled");
        }

        /// <summary>
        /// Returns the names of the given departments that fail the month test below, joined into
        /// one string; an empty string means none failed.
        /// </summary>
        private static string GetUnclosedDepartmentNames(IEnumerable<ts_DataDienstplanArten> departments, YearMonth month)
        {
            // A department counts as unclosed when its MAYearMonth is before the last exported
            // month. For example, an export ending at 2024-03 lists a department whose value is
            // 2024-01, but not one at 2024-03.
            var unclosedDepartments = departments.Where(d => d.MAYearMonth < month);

            // Two unclosed departments named A and B give "A, B".
            string names = unclosedDepartments.JoinToString(", ", d => d.Name);
            return names;
        }

        #region Public methods

        /// <summary>
        /// Exposes the raw text of folderTextBox, the same text GetExportConfiguration reads as the
        /// export path.
        /// </summary>
        public String SelectedFolder
        {
            get
            {
                return folderTextBox.Text;
            }
            set
            {
                folderTextBox.Text = value;
            }
        }

        #endregion

        private void InitializeProfileBox()
        {
            // The Tag of each added button is checked as a ButtonKind in Profile_ButtonClick to
            // choose edit, add or delete.
            cboProfile.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Edit));
            cboProfile.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Add));
            cboProfile.Properties.Buttons.Add(EditorButtonTools.CreateNewButton(ButtonKind.Delete));
            cboProfile.Properties.NullText = string.Empty;
            // With NullText empty, this prompt is what the user sees while no profile is selected.
            cboProfile.Properties.NullValuePrompt = Properties.Resources.ExportWageDataDialog_NoProfileSelectedText;
            cboProfile.Properties.NullValuePromptShowForEmptyValue = true;
            cboProfile.Properties.DisplayMember = "Name";
            cboProfile.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            cboProfile.Properties.ShowHeader = false;
            cboProfile.Properties.ButtonClick += Profile_ButtonClick;
            cboProfile.Properties.EditValueChanged += Profile_EditValueChanged;
            // bsProfiles stays empty here; LoadExportProfiles gives it its data source when the
            // form loads.
            cboProfile.Properties.DataSource = bsProfiles;
        }

        /// <summary>
        /// Opens the profile editor and refreshes the info text only when the user confirms with
        /// OK; a null profile does nothing.
        /// </summary>
        private void ShowEditDialog(ts_DataWageDataExportProfile profile)
        {
            if (profile == null)
                return;

            using (EditExportProfileDialog dialog = new EditExportProfileDialog(profile))
            {
                dialog.DialogController = Dependency.Resolve<EditWageDataExportProfileController>();
                var result = dialog.ShowDialog();
                if (result != DialogResult.OK)
                    return;

                UpdateInfo(profile);
            }
        }

        /// <summary>
        /// Clears the info box first, so a null profile leaves it empty rather than showing the
        /// previous profile.
        /// </summary>
        private void UpdateInfo(ts_DataWageDataExportProfile profile)
        {
            txtInfo.Text = string.Empty;
            if (profile == null) return;

            string text = string.Format(Properties.Resources.ExportWageDataDialog_InfoText,
                        profile.Name, profile.DefaultExportPath,
                        profile.ExportProvider);
            // The resource text holds bare line feeds, and a multiline WinForms TextBox needs CR
            // LF pairs to break lines.
            txtInfo.Text = text.Replace("\n", "\r\n");
        }

        /// <summary>
        /// Deletes the stored profile and removes it from the binding source, but only after the
        /// user answers Yes.
        /// </summary>
        private void DeleteProfile(ts_DataWageDataExportProfile profile)
        {
            if (profile == null) return;

            var deleteResult = m_messageService.AskYesNoQuestion(
                string.Format(Perso.Forms.Properties.Resources.ExportWageDataDialog_DeleteProfileConfirmation,
                                    profile.Name));
            if (deleteResult != MessageServiceResult.Yes)
                return;

            profile.Delete();
            bsProfiles.Remove(profile);
        }

        /// <summary>
        /// Asks for a provider and a name, saves a new profile from them, selects it and opens it
        /// for editing.
        /// </summary>
        private void AddNewProfile()
        {
            using (CreateExportProfileDialog dialog = Dependency.Resolve<CreateExportProfileDialog>())
            {
                dialog.DialogController = Dependency.Resolve<CreateWageDataExportProfileDialogController>();

                var dialogResult = dialog.ShowDialog();
                if (dialogResult != DialogResult.OK) return;

                var newProfile = m_profiles.GetNew();
                newProfile.ExportProvider = dialog.Provider.Id;
                newProfile.Name = dialog.ProfileName;
                string error;
                // On a failed save the error text is shown and the profile is neither selected nor
                // edited.
                if (!newProfile.Save(out error))
                {
                    m_messageService.ShowError(error);
                    return;
                }

                // Setting EditValue raises Profile_EditValueChanged, which fills the folder and
                // info text before the editor opens.
                cboProfile.EditValue = newProfile;
                ShowEditDialog(newProfile);
            }
        }

        /// <summary>
        /// Sets the idle or busy look from backgroundWorker.IsBusy; calls from other threads are
        /// posted to the UI thread first.
        /// </summary>
        private void UpdateGui()
        {
            if(InvokeRequired)
            {
                BeginInvoke(new System.Action(UpdateGui));
                return;
            }

            // Cancel, progress bar and progress label are all shown only while the worker runs.
            btnCancel.Visible = progressBar.Visible = lblProgress.Visible = backgroundWorker.IsBusy;
            btnStartExport.Enabled = !backgroundWorker.IsBusy;
        }

        /// <summary>
        /// Busy variant called from the worker thread: Cancel and the progress controls appear only
        /// if the task supports them.
        /// </summary>
        private void UpdateGui(bool allowCancel, bool handleProgress)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(()=>UpdateGui(allowCancel, handleProgress)));
                return;
            }

            btnCancel.Visible = allowCancel && backgroundWorker.IsBusy;
            progressBar.Visible = lblProgress.Visible = handleProgress && backgroundWorker.IsBusy;
            btnStartExport.Enabled = !backgroundWorker.IsBusy;
        }

        private void LoadExportProfiles()
        {
            // Reloads all profiles from the current connection and replaces the binding source
            // contents.
            m_profiles = new ts_DataWageDataExportProfile_C(ts_evt.aktConnection, true);
            bsProfiles.DataSource = m_profiles;
            // Selecting the first profile raises Profile_EditValueChanged, so the folder and info
            // text are set on load.
            cboProfile.SelectFirstItem();
        }

        private void LoadDepartments()
        {
            // Keeps only the current user's departments whose group belongs to the
            // Diensteinteilung module and whose print permission includes Read.
            m_departments = ts_evt.BasicCache.DepartmentOfCurrentUser
                .Where(d => d.Gruppe.Modul == ts_Module.Diensteinteilung
                    && d.PrintPermission.IsFlaggedWith(DienstplanArtenPermission.Read))
                .ToList();

            lstDepartments.SuspendLayout();
            lstDepartments.Items.Clear();
            foreach (ts_DataDienstplanArten department in m_departments)
            {
                // Only names go into the list; the objects stay in m_departments at the same
                // index.
                lstDepartments.Items.Add(department.Name);
            }
            lstDepartments.ResumeLayout();
        }

        /// <summary>
        /// Maps checked list positions back to department objects; with indices 0 and 2 checked the
        /// result is m_departments[0] and m_departments[2], and with none checked it is an empty
        /// array.
        /// </summary>
        private ts_DataDienstplanArten[] GetSelectedDepartments()
        {
            var indices = lstDepartments.CheckedIndices;
            ts_DataDienstplanArten[] departments = new ts_DataDienstplanArten[indices.Count];

            for (int i = 0; i < indices.Count; i++)
            {
                departments[i] = m_departments[indices[i]];
            }

            return departments;
        }

        private void ShowProtocol(WageExportProtocol protocol)
        {
            var report = new WageExportReport(protocol);
            var cmdService = Dependency.Resolve<ICommandService>();
            cmdService.ExecuteCommand("jalbeno.core.showtsdocumentpreview", new Dictionary<string, object> { { "report", report } });
        }

        /// <summary>
        /// Checks the picker order first, then builds and verifies the configuration; the export
        /// starts only if every check passes.
        /// </summary>
        private void RunExport()
        {
            if (PickerStart.Value > PickerEnd.Value)
            {
                m_messageService.ShowInformation(Perso.Forms.Properties.Resources.ExportWageDataDialog_VerifySettings_StartAfterEndMessage);
                return;
            }

            var configuration = GetExportConfiguration();
            if (!VerifyConfiguration(configuration))
                return;

            ExecuteExportJob(configuration);
        }

        /// <summary>
        /// Creates a fresh task per run and forwards its progress events to the worker.
        /// </summary>
        private void ExecuteExportJob(ExportWageDataConfiguration configuration)
        {
            using (var wc = new WaitCursor())
            {
                m_exportTask = new ExportWageDataTask(configuration)
                {
                    ReportProgress = true
                };
                m_exportTask.ProgressChanged += m_exportTask_ProgressChanged;
                // The worker thread gets the dialog's UI culture with the task, so texts built
                // during the export use the dialog's language.
                var args = Tuple.Create(m_exportTask, CultureInfo.CurrentUICulture);
                // The start button is disabled while the worker is busy, so the button cannot
                // request a second run during an export.
                backgroundWorker.RunWorkerAsync(args);
            }
        }

        /// <summary>
        /// Verifies an export configuration.
        /// </summary>
        /// <param name="configuration">The export configuration to check.</param>
        /// <returns><b>true</b> if this configuration is verified, <b>false</b> otherwise.</returns>
        private bool VerifyConfiguration(ExportWageDataConfiguration configuration)
        {
            // Checks run in a fixed order and stop at the first failure: profile, departments,
            // unclosed departments, then export path.
            if (configuration == null)
                return false;

            if (configuration.ExportProfile == null)
            {
                m_messageService.ShowInformation(Properties.Resources.ExportWageDataDialog_NoProfileSelectedMessage);
                cboProfile.Focus();
                return false;
            }

            if (configuration.ExportedDepartments == null || configuration.ExportedDepartments.Length == 0)
            {
                m_messageService.ShowInformation(Properties.Resources.ExportWageDataDialog_NoDepartmentSelectedMessage);
                return false;
            }

            // The end month is checked. If the end is covered, every earlier month in the
            // range is covered by the same department value.
            var nonClosedDepartments = GetUnclosedDepartmentNames(configuration.ExportedDepartments, configuration.ExportedPeriod.End);
            // An unclosed department does not block the export; the user may go on by answering
            // Yes.
            if (!string.IsNullOrEmpty(nonClosedDepartments))
            {
                if (m_messageService.AskYesNoQuestion(string.Format(Properties.Resources.ExportWageDataDialog_UnclosedDepartmentsMessage, nonClosedDepartments)) != MessageServiceResult.Yes)
                    return false;
            }

            if (String.IsNullOrEmpty(configuration.ExportPath))
            {
                this.m_messageService.ShowInformation(Perso.Forms.Properties.Resources.ExportWageDataDialog_ExportPathMissingMessage);
                folderTextBox.Focus();
                return false;
            }

            try
            {
                // Only parses the path; DirectoryInfo throws for a malformed path but does not
                // require the folder to exist.
                var p = new DirectoryInfo(SelectedFolder);
            }
            catch (Exception e)
            {
                m_messageService.ShowError(Properties.Resources.ExportWageDataDialog_InvalidExportPathMessage, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Constructs an exort configuration from the dialog's values.
        /// </summary>
        /// <returns>The export configuration.</returns>
        private ExportWageDataConfiguration GetExportConfiguration()
        {
            // EditValue is null when no profile is selected; the cast keeps it null and
            // VerifyConfiguration reports it.
            ts_DataWageDataExportProfile profile = (ts_DataWageDataExportProfile)cboProfile.EditValue;
            ts_DataDienstplanArten[] departments = GetSelectedDepartments();
            var start = PickerStart.YearMonth;
            var end = PickerEnd.YearMonth;
            var exportPath = folderTextBox.Text;

            return new ExportWageDataConfiguration
            {
                ExportedDepartments = departments,
                ExportPath = exportPath,
                ExportProfile = profile,
                ExportedPeriod = new PeriodMonth(start, end)
            };
        }

        private void Profile_EditValueChanged(object sender, EventArgs e)
        {
            // A null selection returns early, so the folder and info text keep their previous
            // values.
            ts_DataWageDataExportProfile profile = (ts_DataWageDataExportProfile)cboProfile.EditValue;
            if (profile == null)
                return;

            // For these three provider ids the end picker is locked; the end month then only
            // changes through PickerStart_ValueChanged, which copies the start into it.
            PickerEnd.Enabled = !profile.ExportProvider.EqualsAny("ConfigurableWageDataExport v1.0", "GARLATOR v1.0", "NBG v1");
            // A profile without a default path clears the folder box instead of keeping the old
            // path.
            folderTextBox.Text = profile.DefaultExportPath ?? string.Empty;
            UpdateInfo(profile);
        }

        private void Profile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            object tag = e.Button.Tag;
            // Any button whose Tag is not a ButtonKind is ignored.
            if (tag == null || !(tag is ButtonKind))
                return;

            // Edit and Delete act on the current selection and do nothing when it is null; Add
            // does not use it.
            ButtonKind kind = (ButtonKind)tag;
            ts_DataWageDataExportProfile profile = (ts_DataWageDataExportProfile)cboProfile.EditValue;
            switch (kind)
            {
                case ButtonKind.Edit:
                    ShowEditDialog(profile);
                    break;
                case ButtonKind.Delete:
                    DeleteProfile(profile);
                    break;
                case ButtonKind.Add:
                    AddNewProfile();
                    break;
            }
        }

        #region Windows controls

        /// <summary>
        /// Lädt die Abteilungen und setzt die Monatsangaben auf den aktuellen
        /// Monat, da am Anfang des Folgemonats der Vormonat fertiggestellt
        /// wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmExportLohn_Load(object sender, EventArgs e)
        {
            // In the designer no data is loaded, so the form can open without a database
            // connection.
            if (DesignUtilities.InDesignMode)
                return;

            LoadDepartments();
            LoadExportProfiles();
            // Both pickers start at the current month, replacing the fixed value set in
            // InitializeComponent.
            PickerStart.YearMonth = new YearMonth(DateTime.Today);
            PickerEnd.YearMonth = PickerStart.YearMonth;
        }

        private void btnStartExport_Click(object sender, EventArgs e)
        {
            RunExport();
        }

        /// <summary>
        /// Raised on the worker thread; ReportProgress passes the values to
        /// backgroundWorker_ProgressChanged on the UI thread.
        /// </summary>
        private void m_exportTask_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            backgroundWorker.ReportProgress(e.ProgressPercentage, e.UserState);
        }

        /// <summary>
        /// Runs on the worker thread; an exception from task.Run is handed to RunWorkerCompleted
        /// through e.Error.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (Tuple<ExportWageDataTask, CultureInfo>)e.Argument;
            ExportWageDataTask task = args.Item1;
            Thread.CurrentThread.CurrentUICulture = args.Item2;
            bool allowCancel = task.SupportsCancellation;
            bool handleProgress = task.SupportsProgressNotification;
            // IsBusy is already true here, so this posted update shows the controls the task
            // supports.
            UpdateGui(allowCancel, handleProgress);
            task.Run();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage from the task goes straight to the bar; a non-string UserState leaves
            // the label text unchanged.
            progressBar.Value = e.ProgressPercentage;
            var text = e.UserState as string;
            if (text != null) lblProgress.Text = text;
        }

        /// <summary>
        /// Runs on the UI thread after the worker has stopped; the handler is unhooked first so the
        /// next run does not add a second forward.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_exportTask.ProgressChanged -= m_exportTask_ProgressChanged;
            // The worker no longer reports busy here, so this hides the progress controls and
            // enables the start button again.
            UpdateGui();

            if (e.Cancelled)
            {
                m_messageService.ShowInformation(Properties.Resources.ExportWageDataDialog_ExportCanceledByUserMessage);
            }
            else if (e.Error != null)
            {
                m_messageService.ShowErrorWithDetails(Properties.Resources.ExportWageDataDialog_ExportFailedMessage, e.Error);
            }
            else
            {
                var protocol = m_exportTask.GetLastProtocol();
                var errors = m_exportTask.GetLastErrorLog();
                // Entries in the error log take precedence: the log viewer opens with the
                // protocol, and no success message is shown.
                if (errors.Length > 0)
                {
                    frmExportLog logViewer = new frmExportLog { Log = errors, Protocol = protocol };
                    logViewer.ShowDialog(this);
                }
                else
                {
                    // Without a protocol there is nothing to show, so the success box offers only
                    // OK.
                    if (protocol == null)
                    {
                        Jalbeno.Framework.Forms.TaskDialog.cTaskDialog.ShowCommandBox(
                            Properties.Resources.ExportWageDataDialog_MessageBoxCaption,
                            Properties.Resources.ExportWageDataDialog_ExportSucceededMessage, string.Empty, Properties.Resources.ExportWageDataDialog_OkText, false);
                        return;
                    }
                    // The button texts are passed as one string split by "|"; the code treats
                    // result 1 as the second entry, the show-protocol button.
                    int executionResult = Jalbeno.Framework.Forms.TaskDialog.cTaskDialog.ShowCommandBox(
                        Properties.Resources.ExportWageDataDialog_MessageBoxCaption,
                        Properties.Resources.ExportWageDataDialog_ExportSucceededMessage, string.Empty, Properties.Resources.ExportWageDataDialog_OkText + "|" + Properties.Resources.ExportWageDataDialog_ShowProtocolText, false);
                    if (executionResult == 1)
                    {
                        ShowProtocol(protocol);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles all items: if any item is unchecked, all become checked; if all are checked, all
        /// are cleared. With 5 items and 3 checked, all 5 get checked; with an empty list nothing
        /// happens.
        /// </summary>
        private void llblSelectAllDepartments_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int maxDepartments = lstDepartments.Items.Count;
            var checkedDepartmentsCount = lstDepartments.CheckedIndices.Count;
            bool check = checkedDepartmentsCount != maxDepartments;

            for (int i = 0; i < maxDepartments; i++)
                lstDepartments.SetItemChecked(i, check);
        }

        /// <summary>
        /// Every change of the start month resets the end month to match, so a range has to be set
        /// start first and end second.
        /// </summary>
        private void PickerStart_ValueChanged(object sender, EventArgs e)
        {
            PickerEnd.Value = PickerStart.Value;
        }

        #endregion Windows controls

        #region Windows Form Designer generated code

        /// <summary>
        /// Bereinigung aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer container, which owns bsProfiles, before the base form cleans
            // up.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWageDataDialog));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblDepartments = new System.Windows.Forms.Label();
            this.lstDepartments = new System.Windows.Forms.CheckedListBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.btnStartExport = new System.Windows.Forms.Button();
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblProgress = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.cboProfile = new DevExpress.XtraEditors.LookUpEdit();
            this.lblProfile = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.bsProfiles = new System.Windows.Forms.BindingSource(this.components);
            this.PickerStart = new Jalbeno.Framework.Forms.KWMonthPickerWithNavigation();
            this.folderTextBox = new Jalbeno.Framework.Forms.FolderTextBox();
            this.llblSelectAllDepartments = new System.Windows.Forms.LinkLabel();
            this.PickerEnd = new Jalbeno.Framework.Forms.KWMonthPickerWithNavigation();
            ((System.ComponentModel.ISupportInitialize)(this.cboProfile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMonth
            // 
            resources.ApplyResources(this.lblMonth, "lblMonth");
            this.lblMonth.Name = "lblMonth";
            // 
            // lblDepartments
            // 
            resources.ApplyResources(this.lblDepartments, "lblDepartments");
            this.lblDepartments.Name = "lblDepartments";
            // 
            // lstDepartments
            // 
            resources.ApplyResources(this.lstDepartments, "lstDepartments");
            this.lstDepartments.CheckOnClick = true;
            this.lstDepartments.Name = "lstDepartments";
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";
            // 
            // btnStartExport
            // 
            resources.ApplyResources(this.btnStartExport, "btnStartExport");
            this.btnStartExport.Name = "btnStartExport";
            this.btnStartExport.UseVisualStyleBackColor = true;
            this.btnStartExport.Click += new System.EventHandler(this.btnStartExport_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // cboProfile
            // 
            resources.ApplyResources(this.cboProfile, "cboProfile");
            this.cboProfile.Name = "cboProfile";
            this.cboProfile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboProfile.Properties.Buttons"))))});
            // 
            // lblProfile
            // 
            resources.ApplyResources(this.lblProfile, "lblProfile");
            this.lblProfile.Name = "lblProfile";
            // 
            // txtInfo
            // 
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            // 
            // PickerStart
            // 
            resources.ApplyResources(this.PickerStart, "PickerStart");
            this.PickerStart.Name = "PickerStart";
            this.PickerStart.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.YEAR_MONTH;
            this.PickerStart.Value = new System.DateTime(2009, 9, 1, 0, 0, 0, 0);
            this.PickerStart.ValueChanged += new System.EventHandler(this.PickerStart_ValueChanged);
            // 
            // folderTextBox
            // 
            resources.ApplyResources(this.folderTextBox, "folderTextBox");
            this.folderTextBox.Name = "folderTextBox";
            this.folderTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("folderTextBox.Properties.Buttons"))), resources.GetString("folderTextBox.Properties.Buttons1"), ((int)(resources.GetObject("folderTextBox.Properties.Buttons2"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons3"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons4"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("folderTextBox.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("folderTextBox.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("folderTextBox.Properties.Buttons8"), resources.GetObject("folderTextBox.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("folderTextBox.Properties.Buttons10"))), ((bool)(resources.GetObject("folderTextBox.Properties.Buttons11"))))});
            // 
            // llblSelectAllDepartments
            // 
            resources.ApplyResources(this.llblSelectAllDepartments, "llblSelectAllDepartments");
            this.llblSelectAllDepartments.Name = "llblSelectAllDepartments";
            this.llblSelectAllDepartments.TabStop = true;
            this.llblSelectAllDepartments.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSelectAllDepartments_LinkClicked);
            // 
            // PickerEnd
            // 
            resources.ApplyResources(this.PickerEnd, "PickerEnd");
            this.PickerEnd.Name = "PickerEnd";
            this.PickerEnd.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.YEAR_MONTH;
            this.PickerEnd.Value = new System.DateTime(2009, 9, 1, 0, 0, 0, 0);
            // 
            // ExportWageDataDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PickerEnd);
            this.Controls.Add(this.llblSelectAllDepartments);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.folderTextBox);
            this.Controls.Add(this.PickerStart);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.lblProfile);
            this.Controls.Add(this.cboProfile);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnStartExport);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.lstDepartments);
            this.Controls.Add(this.lblDepartments);
            this.Controls.Add(this.lblMonth);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ExportWageDataDialog";
            this.Load += new System.EventHandler(this.frmExportLohn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cboProfile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.folderTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Label lblDepartments;
        /// <summary>
        /// Its item order must match m_departments, because GetSelectedDepartments uses the checked
        /// indices for both.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstDepartments;
        private System.Windows.Forms.Label lblFolder;
        /// <summary>
        /// Its Enabled property is the source of the bindings set up in InitializeBindings.
        /// </summary>
        private System.Windows.Forms.Button btnStartExport;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblProgress;
        /// <summary>
        /// Runs the export; DoWork, ProgressChanged and RunWorkerCompleted are wired in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private DevExpress.XtraEditors.LookUpEdit cboProfile;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.TextBox txtInfo;
        private Jalbeno.Framework.Forms.KWMonthPickerWithNavigation PickerStart;
        private System.Windows.Forms.BindingSource bsProfiles;
        private Jalbeno.Framework.Forms.FolderTextBox folderTextBox;
        private System.Windows.Forms.LinkLabel llblSelectAllDepartments;
        private Jalbeno.Framework.Forms.KWMonthPickerWithNavigation PickerEnd;

        #endregion
    }
}
