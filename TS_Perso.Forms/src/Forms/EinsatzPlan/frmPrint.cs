/*
 * Hosts a print-preview view for staff-planning reports, where the user picks a report in a tree,
 * a period, and contracts through a department selector. Load resolves every registered IReport,
 * runs Init, restores the department settings and sets the period to the current month. Selecting
 * a report swaps its settings control into the panel, binds that control to the report's busy
 * state and renders a document into the C1 preview. Each period or contract change ends in
 * LoadDocument, which returns early unless a report is set and idle, contracts are selected and
 * the period is valid. Configure must run before Load, because Load reads the preselected report
 * and module it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using C1.C1Preview;

using Infragistics.Win;


using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Infragistics.Forms;
using Jalbeno.Framework.Mail;
using Jalbeno.Core;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.Core.Settings;
using Jalbeno.Core.Forms.Regions;
using static Jalbeno.Core.Forms.Views.TsDocumentPreviewView;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Commands;

using Jalbeno.Perso.Forms.Properties;


using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;

using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    public partial class frmPrint
        : ViewBase, IConfigurable<IViewConfiguration>
    {
        /// <summary>
        /// Key under which the department selector's settings are read in frmPrint_Load and written
        /// back in frmPrint_ViewClosing.
        /// </summary>
        private readonly SettingsInfo m_settingInfo = new SettingsInfo { Section = "DepartmentPrintSettings", Key = "ContractSelection" };

        #region field declaration
        /// <summary>
        /// Export drop-down with Excel and Word entries; SelectRapport puts it on the File toolbar
        /// only while the current report is an IReport2.
        /// </summary>
        private ToolStripDropDownButton m_tsddbExport;

        /// <summary>
        /// Report currently shown; every load, export and settings call returns early or is skipped
        /// while it is null.
        /// </summary>
        private IReport m_report;
        /// <summary>
        /// Report requested through Configure, used by Init to preselect a tree node and the first
        /// report.
        /// </summary>
        private IReport m_preSelectedreports;

        /// <summary>
        /// Negates a bool in both directions, so the settings control's Enabled is the opposite of
        /// the report's IsBusy.
        /// </summary>
        private ConvertEventHandler m_inverseBoolConvertEventHandler;
        /// <summary>
        /// Kept as a field so the same delegate instance can be removed from SettingChanged when
        /// another report is selected.
        /// </summary>
        private EventHandler m_loadDocumentEventHandler;

        /// <summary>
        /// Module taken from Configure and passed to the department selector's InitData.
        /// </summary>
        private ts_Module m_modul;
        private ISettingsService m_settingService;
        private IMessageService m_msgService;
        /// <summary>
        /// Set while the month-wrap handlers change the month, so cboMonth_SelectedIndexChanged and
        /// nudNumberOfMonth_ValueChanged skip their reload.
        /// </summary>
        private bool m_noEvent = false;
        #endregion

        #region ctor & init
        public frmPrint() {
            InitializeComponent();
            // The designer sets tvRapport to OwnerDrawText, so DrawNode fires and this handler
            // paints each node's text.
            tvRapport.DrawNode += new DrawTreeNodeEventHandler(TreeViewTools.DrawNodeHighlighted);
        }

        /// <summary>
        /// Order matters: the export button, month names, binding source and handlers must exist
        /// before InitializeTree and SelectRapport use them.
        /// </summary>
        private void Init(IList<IReport> reports, IReport preSelectedreports) {
            InitializeToolbars();
            InitializeGroupBoxes();
            InitializeExportButton();
            InitializeMonthItems();
            InitializeBindings();
            InitializeTree(reports, preSelectedreports);
            SelectRapport(preSelectedreports);
        }

        private void InitializeToolbars() {
            c1PrintPreviewControl1.TopToolStripPanel.BackColor = System.Drawing.Color.Transparent;
            c1PrintPreviewControl1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            c1PrintPreviewControl1.ToolBars.File.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            c1PrintPreviewControl1.ToolBars.File.ToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            c1PrintPreviewControl1.ToolBars.Navigation.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            c1PrintPreviewControl1.ToolBars.Navigation.ToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            c1PrintPreviewControl1.ToolBars.Page.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            c1PrintPreviewControl1.ToolBars.Page.ToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            c1PrintPreviewControl1.ToolBars.Text.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            c1PrintPreviewControl1.ToolBars.Text.ToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            c1PrintPreviewControl1.ToolBars.Zoom.ToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            c1PrintPreviewControl1.ToolBars.Zoom.ToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // Reflow re-renders the current report through the guarded LoadDocument overload.
            c1PrintPreviewControl1.ToolBars.File.Reflow.Click += (sender, eventargs) => LoadDocument();
            c1PrintPreviewControl1.ToolBars.File.Reflow.Enabled = true;

            // Adds a mail button next to the preview's own file buttons.
            ToolStripButton tsbtnSendMail = new ToolStripButton {Image = (System.Drawing.Image)ImageResources.NewMessage, Name = "mail", };
            tsbtnSendMail.Click += this.tsbtnSendDocAsMail_Click;
            c1PrintPreviewControl1.ToolBars.File.ToolStrip.Items.Add(tsbtnSendMail);
        }

        private void tsbtnSendDocAsMail_Click(object sender, EventArgs e) {
            var tmpDocument = c1PrintPreviewControl1.Document as C1PrintDocument;

            if (c1PrintPreviewControl1.Document == null) return;
            // The temp-file name gets ".pdf" appended, so the export writes to a new path beside
            // the file GetTempFileName created.
            var path = System.IO.Path.GetTempFileName() + ".pdf";
            tmpDocument.Export(path, C1.C1Preview.Export.ExportProviders.PdfExportProvider, OutputRange.All, false);
            DefaultMailDocument(this, new MaildocumentEventArgs(path));
        }

        /// <summary>
        /// Builds the subject from a resource format filled with today's short date, and names the
        /// attachment subject plus the file's extension.
        /// </summary>
        private void DefaultMailDocument(object sender, MaildocumentEventArgs e) {
            var mailerService = Dependency.Resolve<IMailerService>();

            try {
                string subject = string.Format(Resources.frmPrint_DefaultMailDocument_Subject, DateTime.Now.ToShortDateString());
                
                var m_attachment = new AttachmentInfo {
                    DisplayName = subject + System.IO.Path.GetExtension(e.Path), 
                    FullFileName = e.Path,
                };

                // Any exception from resolving or sending is shown in a message box instead of
                // propagating out of the click.
                mailerService.SendMailTo(null, null, null, subject, string.Empty, m_attachment);
            }
            catch (Exception exception) {
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }
        }

        private void InitializeGroupBoxes() {
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbEmployees);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbGeneral);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbPeriod);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.gbSettings);
            InfragisticsTools.SetGroupBoxJalbenoStyle(this.ultraExpandableGroupBox1);
        }

        /// <summary>
        /// Persists both the department selection and the current report's settings when the view
        /// closes.
        /// </summary>
        private void frmPrint_ViewClosing(object sender, CancelEventArgs e) {
            m_settingService.SetUserSetting(m_settingInfo, ctrlSelectPersDepartment1.Settings);
            SaveSettings();
        }
        #endregion

        #region task region
        private void frmPrint_Load(object sender, EventArgs e) {
            // All registered reports are listed; Init runs before the settings service is
            // resolved, so SelectRapport's first pass does not read user settings.
            List<IReport> reports = Dependency.ResolveAll<IReport>().ToList();
            Init(reports, m_preSelectedreports);
            m_settingService = Dependency.Resolve<ISettingsService>();
            ctrlSelectPersDepartment1.Settings = m_settingService.GetUserSetting(m_settingInfo, new tsCtrlSelectPersDepartment.DepartmentSelectionSettings());
            // The Year and Month setters each call ContractPeriodChanged, so setting them can
            // already reload contracts and the document.
            this.Year = DateTime.Today.Year;
            this.Month = DateTime.Today.Month;
            this.SetDtpFromMonth();
            // Loads the contracts for the final period; ContractsChanged then triggers a document
            // load.
            this.ctrlSelectPersDepartment1.InitData(CurrentPeriod.Period, m_modul, false);
        }

        private void InitializeMonthItems() {
            // Filled once; the item index is month minus one, which the Month property relies on.
            if (this.cboMonth.Items.Count == 0) {
                var info = DateTimeFormatInfo.CurrentInfo;
                cboMonth.BeginUpdate();

                for (int i = 1; i <= 12; i++) {
                    cboMonth.Items.Add(info.GetMonthName(i));
                }
                cboMonth.EndUpdate();
            }
        }

        /// <summary>
        /// Builds the export menu only; SelectRapport decides whether it appears on the toolbar.
        /// </summary>
        private void InitializeExportButton() {
            ToolStripItem[] tsis = {
                new ToolStripButton(Resources.frmPrint_ExcelButtonCaption, null, ClickExcel), 
                new ToolStripButton(Resources.frmPrint_WordButtonCaption, null, ClickWord)
            };

            m_tsddbExport = new ToolStripDropDownButton(Resources.frmPrint_ExportButtonCaption);
            m_tsddbExport.DropDownItems.AddRange(tsis);
            btnOK.Image = (System.Drawing.Image)ImageResources.Refresh;
        }

        private void InitializeBindings() {
            // Giving the source a type lets the "IsBusy" binding resolve its property while the
            // list is still empty.
            bsReport.DataSource = typeof(IReport);
            
            m_inverseBoolConvertEventHandler = (sender, e) => e.Value = !(bool)e.Value;
            m_loadDocumentEventHandler = (sender, args) => LoadDocument();
        }

        private void InitializeTree(IEnumerable<IReport> reports, IReport preSelectedreports)
        {
            // The group node has no Tag, so tvRapport_AfterSelect ignores clicks on it.
            TreeNode trvRapportGroup = tvRapport.Nodes.Add("persoRaports", Resources.frmPrint_ReportsNodeCaption);
            foreach (IReport report in reports)
            {
                var node = new ReportTreeNode(report);
                trvRapportGroup.Nodes.Add(node);
                // Matches by Name, because the preselected report is resolved separately from the
                // listed instances.
                if (preSelectedreports != null && report.Name == preSelectedreports.Name)
                    tvRapport.SelectedNode = node;
            }
            trvRapportGroup.ExpandAll();
        }

        #endregion
        #region method region
        private void SelectRapport(IReport report)
        {
            // Removing first and re-adding only for IReport2 keeps the toolbar from ever holding
            // the button twice.
            if (c1PrintPreviewControl1.ToolBars.File.ToolStrip.Items.Contains(m_tsddbExport))
                c1PrintPreviewControl1.ToolBars.File.ToolStrip.Items.Remove(m_tsddbExport);

            if (report is IReport2)
                c1PrintPreviewControl1.ToolBars.File.ToolStrip.Items.Add(m_tsddbExport);

            // The teardown and setup run only on a real change; reselecting the same report just
            // reloads the document.
            if (m_report != report)
            {
                if (m_report != null)
                {
                    // Saves the outgoing report's settings and detaches its handler and settings
                    // control before the field is replaced.
                    SaveSettings();
                    m_report.SettingChanged -= m_loadDocumentEventHandler;
                    if (m_report.SettingsControl != null) {
                        gbpnlSettings.Controls.Clear();
                        gbSettings.Visible = false;
                        // Removes the Enabled binding added at setup, so the old control no longer
                        // follows this binding source.
                        m_report.SettingsControl.DataBindings.Clear();
                    }
                }
                this.Caption = Resources.frmPersoDeinstplan_Caption;
                m_report = report;
                this.bsReport.Clear();
                if (m_report != null)
                {
                    m_report.SettingChanged += m_loadDocumentEventHandler;
                    if (!string.IsNullOrEmpty(m_report.Name))
                        this.Caption += "- " + m_report.Name;

                    // Reports without year or season support fall back to month mode; changing
                    // rbMonth raises its CheckedChanged, which reloads contracts.
                    if (rbYear.Checked || rbFree.Checked)
                    {
                        if (!m_report.AllowYearSeasonSelection)
                            rbMonth.Checked = true;
                    }

                    // For example, with both flags true, month mode switches to year mode and
                    // rbMonth is disabled just below.
                    if (rbMonth.Checked && m_report.AllowYearSeasonSelection && m_report.AllowOnlyYearSeasonSelection)
                        rbYear.Checked = true;

                    rbYear.Enabled = m_report.AllowYearSeasonSelection;
                    rbFree.Enabled = m_report.AllowYearSeasonSelection;
                    dtpFrom.Enabled = m_report.AllowYearSeasonSelection;
                    dtpTo.Enabled = m_report.AllowYearSeasonSelection;
                    rbMonth.Enabled = !m_report.AllowYearSeasonSelection || !m_report.AllowOnlyYearSeasonSelection;

                    if (m_report.SettingsControl != null)
                    {
                        gbpnlSettings.Controls.Add(m_report.SettingsControl);
                        m_report.SettingsControl.Dock = DockStyle.Fill;
                        gbSettings.Visible = true;
                        // Binds Enabled to IsBusy through the inverting converter, so the settings
                        // are locked while the report renders.
                        var binding = report.SettingsControl.DataBindings.Add("Enabled", this.bsReport, "IsBusy");
                        binding.Format += m_inverseBoolConvertEventHandler;
                        binding.Parse += m_inverseBoolConvertEventHandler;
                    }
                    // Settings load before the report enters the binding source, so the binding
                    // sees the restored state.
                    LoadSettings();
                    this.bsReport.Add(m_report);
                }
            }
            // Runs on every selection, including when the report did not change.
            LoadDocument(CurrentPeriod, ctrlSelectPersDepartment1.Contracts, ctrlSelectPersDepartment1.SelectionDescription);
        }

        /// <summary>
        /// Builds the report period from the radio buttons: month mode uses Year, Month and
        /// NumberOfMonth, year mode uses Year alone, and free mode uses the two pickers. Reading
        /// Year or Month can rewrite txtYear or cboMonth when they hold no valid value. Free mode
        /// returns null when From is later than To, and every caller treats null as "do nothing".
        /// </summary>
        private ReportPeriod CurrentPeriod {
            get {
                if (this.m_report == null) return new ReportPeriod(default(Zeitraum));
                if (rbMonth.Checked) {
                    return new ReportPeriod(new PeriodMonth(new YearMonth(Year, Month), NumberOfMonth));
                }
                else if (rbYear.Checked) {
                    return new ReportPeriod(Year);
                }
                else if (dtpFrom.Value.Date <= dtpTo.Value.Date) {
                    DateTime from = dtpFrom.Value;
                    return new ReportPeriod(new Zeitraum(from.Date, dtpTo.Value.Date));
                }
                return null;
            }
        }

        /// <summary>
        /// The selector already holds the new contracts, so only the document is rebuilt.
        /// </summary>
        private void ctrlSelectPersDepartment1_ContractsChanged(object sender, EventArgsSelectedContractsChanged e) {
            LoadDocument(CurrentPeriod, ctrlSelectPersDepartment1.Contracts, ctrlSelectPersDepartment1.SelectionDescription);
        }

        /// <summary>
        /// Guarded reload used by Reflow, F5, SettingChanged and period changes.
        /// </summary>
        private void LoadDocument() {
            if (m_report != null && !m_report.IsBusy && this.CurrentPeriod != null) {
                if (CurrentPeriod.Period.Start.Year > 0)
                    this.LoadDocument(CurrentPeriod, ctrlSelectPersDepartment1.Contracts, ctrlSelectPersDepartment1.SelectionDescription);
            }
        }

        private void ClickExcel(object sender, EventArgs e) {
            ExportClick(ts_FileTools.FileFormat.Excel);
        }

        private void ClickWord(object sender, EventArgs e) {
            ExportClick(ts_FileTools.FileFormat.Word);
        }

        /// <summary>
        /// Resolved on first use and cached in m_msgService.
        /// </summary>
        private IMessageService MessageService {
            get {
                return m_msgService ?? (m_msgService = Dependency.Resolve<IMessageService>());
            }
        }

        private void ExportClick(ts_FileTools.FileFormat format) {
            var vertraege = ctrlSelectPersDepartment1.Contracts;
            var period = CurrentPeriod;
            // Export needs an idle report, at least one selected contract and a valid period.
            if ((m_report == null) || m_report.IsBusy || !vertraege.Any() || period == null) return;
            // Only reports implementing IReport2 can export; others leave the menu without effect.
            var rep = m_report as IReport2;
            if (rep == null) return;

            var ds = Dependency.Resolve<IDocumentOutputService>();
            // The default file name comes from a resource format filled with the period. The
            // callback receives the chosen path, and the extension is passed without its dot, for
            // example ".xlsx" becomes "xlsx".
            ds.SaveDocument(format, "Perso", string.Format(Resources.frmPrint_DefaultExportFileName, period.Period),
            s => {
                var fi = new FileInfo(s);
                // CurrentPeriod is read again when the callback runs, while vertraege is the list
                // captured before the dialog.
                rep.Export(format, CurrentPeriod, vertraege, fi.FullNameWithoutExtension(), fi.Extension.Replace(".", string.Empty));
            });
        }

        private void LoadDocument(ReportPeriod period, IList<ts_DataPersContract> vertraege, string descriptioOfSelection)
        {
            // Same guards as the parameterless overload, plus at least one contract, since an
            // empty selection produces no document.
            if (m_report != null && !m_report.IsBusy && vertraege.Any() && period != null)
            {
                if (period.Period.Start.Year > 1)
                {
                    try
                    {
                        // Shows a wait cursor only for the render; only ApplicationException and
                        // IOException are reported to the user, and any other exception
                        // propagates.
                        using (new Jalbeno.Framework.Forms.WaitCursor())
                        {
                            c1PrintPreviewControl1.Document = m_report.GetDocument(period, vertraege, descriptioOfSelection);
                        }
                    }
                    catch (ApplicationException appEx) {
                        MessageService.ShowError(appEx);
                    }
                    catch (System.IO.IOException ioex)
                    {
                        MessageService.ShowError(ioex);
                    }
                }
            }
        }

        /// <summary>
        /// Assumes m_report is set; SelectRapport calls it only inside its null check.
        /// </summary>
        private void LoadSettings()
        {
            m_report.LoadSettings();
        }

        private void SaveSettings()
        {
            if (m_report != null)
                m_report.SaveSettings();
        }
        #endregion

        #region eventhandling
        private void tvRapport_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only ReportTreeNode carries a report in its Tag; the group node is skipped.
            if (e.Node.Tag != null) {
                SelectRapport((IReport)e.Node.Tag);
            }
        }

        /// <summary>
        /// Copies the month or year period into the pickers so free mode starts from it. Assigning
        /// dtpFrom.Value raises dtpFrom_ValueChanged when the value differs, which writes the
        /// picker's year and month back into Year and Month.
        /// </summary>
        private void SetDtpFromMonth()
        {
            if (rbMonth.Checked || rbYear.Checked) {
                Zeitraum monthTime = this.CurrentPeriod.Period;
                // Pickers are updated only when the period starts after the base period's start.
                if (monthTime.Start > ts_DateTime.BaseDatePeriod.Start) {
                    dtpFrom.Value = monthTime.Start.Date;
                    dtpTo.Value = monthTime.End.Date;
                }
            }
        }
        #endregion

        public override System.Drawing.Image IconImage {
            get {
                return ImageResources.rapport;
            }
        }

        #region old eventhandler
        private void dtpTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Tab commits a typed end date.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab)
            {
                this.ContractPeriodChanged();
            }
        }

        /// <summary>
        /// InitData reloads the contracts for the new period; the document is rebuilt only when it
        /// returns true.
        /// </summary>
        private void ContractPeriodChanged() {
            if (this.CurrentPeriod != null && ctrlSelectPersDepartment1.InitData(CurrentPeriod.Period, m_modul, false))
                LoadDocument();
        }

        private void dtpFrom_Enter(object sender, EventArgs e) {
            // Focusing either picker switches to free mode, which also unchecks rbMonth and raises
            // its CheckedChanged.
            rbFree.Checked = true;
        }

        private void dtpTo_Enter(object sender, EventArgs e)  {
            rbFree.Checked = true;
        }

        private void dtpFrom_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) {
                this.ContractPeriodChanged();
            }
        }

        private void btnOK_Click(object sender, EventArgs e) {
            // Syncs the pickers and rebuilds the document with the current contracts, without
            // calling InitData.
            PeriodChanged();
        }

        private void rbMonth_CheckedChanged(object sender, EventArgs e) {
            // Fires on both checking and unchecking, so each mode switch involving month mode
            // reloads the contracts.
            ContractPeriodChanged();
        }

        protected override void ProcessShortCutDown(ShortCutEventArgs e) {
            // F5 re-renders the current report and marks the key as handled.
            if (e.KeyCode == Keys.F5) {
                LoadDocument();
                e.Handled = true;
            }
        }

        #endregion

        #region IConfigurable
        public void Configure(IViewConfiguration configuration)
        {
            // A null configuration leaves the preselection and module unchanged.
            if (configuration == null) return;
            object value;
            if (configuration.PropertyBag.TryGetValue("selectedReport", out value)) {
                // The value is a type name; if Type.GetType cannot resolve it, nothing is
                // preselected.
                var type = Type.GetType((string)value);
                if (type != null) {
                    m_preSelectedreports = (IReport)Dependency.Resolve(type);
                }
            }
            if (configuration.PropertyBag.TryGetValue("module", out value)) {
                try {
                    // A value that is not a ts_Module triggers an assertion in debug builds and is
                    // otherwise ignored.
                    var modul = ((ts_Module)value);
                    m_modul = modul;
                }
                catch (InvalidCastException) {
                    Debug.Assert(false);
                }
            }
        }
        #endregion

        #region contain region
        /// <summary>
        /// Gives views a name that depends on the configured module, so each module's value gets
        /// its own view name.
        /// </summary>
        public class ViewNameGenerator : IViewNameGenerator
        {
            private static readonly string[] PropertyNames = new[] { "module" };
            private static readonly System.Security.Cryptography.MD5 Md5Provider = System.Security.Cryptography.MD5.Create();

            #region IViewNameGenerator Members

            public string GetViewName(IViewConfiguration viewConfiguration) {
                StringBuilder sb = null;

                object tmpValue;
                foreach (string propertyName in PropertyNames) {
                    if (viewConfiguration.PropertyBag.TryGetValue(propertyName, out tmpValue)) {
                        if (sb == null) {
                            sb = new StringBuilder();
                        }
                        // Concatenates the values of the listed properties; with only "module"
                        // listed, this is the module value's text.
                        sb.Append(tmpValue);
                    }
                }

                if ((sb == null) || (sb.Length == 0)) {
                    // No module value means the view name is just the configuration Id.
                    return viewConfiguration.Id;
                }
                else {
                    // The MD5 bytes are decoded as UTF-8 text and appended after a colon.
                    string hash = Encoding.UTF8.GetString(Md5Provider.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())));
                    return viewConfiguration.Id + ":" + hash;
                }
            }
            #endregion
        }

        /// <summary>
        /// Carries its report in Tag, which tvRapport_AfterSelect casts back to IReport.
        /// </summary>
        private class ReportTreeNode : TreeNode
        {
            public ReportTreeNode(IReport report) {
                this.Tag = report;
                this.Name = report.Name;
                this.Text = report.Name;
            }
        }

        /// <summary>
        /// Month is 1 to 12, mapped to the combo index plus one; with nothing selected, the getter
        /// selects the current month as a side effect.
        /// </summary>
        private Int32 Month {
            get
            {
                if (this.cboMonth.SelectedIndex > -1)
                {
                    return this.cboMonth.SelectedIndex + 1;
                }
                else
                {
                    this.cboMonth.SelectedIndex = DateTime.Now.Month - 1;
                    return DateTime.Now.Month;
                }
            }
            set
            {
                // Raises SelectedIndexChanged unless m_noEvent is set, then always calls
                // ContractPeriodChanged.
                this.cboMonth.SelectedIndex = value - 1;
                ContractPeriodChanged();
            }
        }

        private Int32 NumberOfMonth {
            // The designer sets a minimum of 1, so the month count is at least one.
            get { return Convert.ToInt32(this.nudNumberOfMonth.Value); }
            set { this.nudNumberOfMonth.Value = (decimal)value; }
        }

        private Int32 Year {
            get
            {
                Int32 year;
                // Accepts only 1901 to 2999; any other text is replaced by the current year.
                if (Int32.TryParse(txtYear.Text, out year) && year > 1900 && year < 3000)
                {
                    return year;
                }
                else
                {
                    txtYear.Text = DateTime.Now.Year.ToString();
                    return DateTime.Now.Year;
                }
            }
            set
            {
                // Unchanged values skip the reload, so re-setting the same year costs nothing.
                if (txtYear.Text != value.ToString())
                {
                    txtYear.Text = value.ToString();
                    ContractPeriodChanged();
                }
            }
        }

        private void lilblPreviousYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Year setter reloads contracts; SetDtpFromMonth then moves the pickers to the new
            // year.
            Year--;
            SetDtpFromMonth();
        }

        private void lilblNextYear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Year++;
            SetDtpFromMonth();
        }

        private void lilblNextMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // December wraps to January of the next year; m_noEvent silences only cboMonth's
            // handler, and the Month setter still calls ContractPeriodChanged before Year
            // increases.
            if (this.Month == 12)
            {
                m_noEvent = true;
                this.Month = 1;
                m_noEvent = false;
                Year++;
            }
            else
            {
                this.Month++;
            }
        }

        private void lilblPreviousMonth_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // January wraps to December of the previous year, under the same m_noEvent rule as the
            // forward case.
            if (this.Month == 1)
            {
                m_noEvent = true;
                this.Month = 12;
                m_noEvent = false;
                Year--;
            }
            else
            {
                this.Month--;
            }
        }

        private void txtYear_Validating(object sender, CancelEventArgs e)
        {
            int year;
            // Invalid text cancels validation, keeping focus in the box until the user enters a
            // year from 1901 to 2999.
            if (Int32.TryParse(txtYear.Text, out year) && year > 1900 && year < 3000)
            {
                PeriodChanged();
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void txtYear_Validated(object sender, EventArgs e)
        {
            // Also runs after a successful Validating, which has already called PeriodChanged
            // once.
            PeriodChanged();
        }

        /// <summary>
        /// Skipped while a month wrap is in progress, because Year has not been adjusted yet.
        /// </summary>
        private void cboMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_noEvent)
                return;

            PeriodChanged();
        }

        private void PeriodChanged()
        {
            SetDtpFromMonth();
            LoadDocument(CurrentPeriod, ctrlSelectPersDepartment1.Contracts, ctrlSelectPersDepartment1.SelectionDescription);
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors a picked start date into the month controls; each setter can reload
            // contracts.
            Year = dtpFrom.Value.Year;
            Month = dtpFrom.Value.Month;
        }

        private void lilblNextYear_Enter(object sender, EventArgs e)
        {
            // Year mode is chosen only if the current report allows it.
            if (rbYear.Enabled)
                rbYear.Checked = true;
        }

        private void lilblPreviousYear_Enter(object sender, EventArgs e)
        {
            if (rbYear.Enabled)
                rbYear.Checked = true;
        }

        private void cboMonth_Enter(object sender, EventArgs e)
        {
            // Any month control taking focus switches to month mode.
            rbMonth.Checked = true;
        }

        private void lilblPreviousMonth_Enter(object sender, EventArgs e)
        {
            rbMonth.Checked = true;
        }

        private void lilblNextMonth_Enter(object sender, EventArgs e)
        {
            rbMonth.Checked = true;
        }

        private void nudNumberOfMonth_Enter(object sender, EventArgs e)
        {
            rbMonth.Checked = true;
        }

        private void nudNumberOfMonth_ValueChanged(object sender, EventArgs e)
        {
            // Uses the same m_noEvent guard as the month combo before rebuilding the document.
            if (m_noEvent)
                return;

            PeriodChanged();
        }
        #endregion        
    }
}
