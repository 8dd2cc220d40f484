/*
 * Collects departments, a start period, a period count and layout options for a staff roster, then
 * either opens a preview or saves the roster to a PDF, DOC or ODT file. The constructor fills the
 * department list and the two lookups. Picking a print layout copies that layout's defaults into
 * the options and into the split OK button. Load adds one menu entry per output function. The OK
 * button or a menu entry calls Print and then closes the form. Print builds a new
 * RosterDocumentBuilder from the controls and keeps it in m_report, where the preview's mail
 * callback later reads its recipients.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Mail;
using Jalbeno.Perso.Print;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Documents;
using Jalbeno.Core.Forms.Views;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;



namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    
    
    public class frmPrintRosterDialog : System.Windows.Forms.Form
    {
        
        private IMessageService m_messageService;
        
        private IDocumentOutputService m_documentOutputService;
        
        /// <summary>
        /// Copied unchanged into each print configuration. It stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private readonly System.Nullable<bool> m_showOnlyTeamleader;
        
        /// <summary>
        /// Replaced on every Print call. preview_mailDocument reads PersonsInRoster from whichever
        /// report was built last.
        /// </summary>
        private RosterDocumentBuilder m_report;
        
        /// <summary>
        /// Maps each layer value to its pair from the same list that feeds cboLayer. Code that
        /// selects a layer therefore always assigns a pair taken from the lookup's own data source.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<ts_AuffLayer, System.Collections.Generic.KeyValuePair<ts_AuffLayer, string>> m_layerdict;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckedListBox clstDepartments;

        private KWMonthPicker kw;

        private System.Windows.Forms.Label lblWeek;

        private System.Windows.Forms.Label lblDepartment;

        private System.Windows.Forms.GroupBox gbSelection;

        private System.Windows.Forms.GroupBox gbLayout;

        private System.Windows.Forms.Label lblTemplate;

        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.CheckBox chkPrintHeaderOnEachPage;

        private System.Windows.Forms.Label label2;

        private System.Windows.Forms.ToolTip toolTip1;

        private System.Windows.Forms.Button btnUp;

        private System.Windows.Forms.Button btnDown;

        private System.Windows.Forms.CheckBox chkPrintMultipleDepartmentsAsOne;

        private Jalbeno.Framework.Forms.SplitButton sbtnOK;

        private System.Windows.Forms.ContextMenuStrip cmuOK;

        private System.Windows.Forms.CheckBox chkByLayer;

        private DevExpress.XtraEditors.LookUpEdit cboLayer;

        private DevExpress.XtraEditors.LookUpEdit cboPrintLayout;

        private System.Windows.Forms.NumericUpDown nudNumberOfPeriodsToIssue;

        private System.Windows.Forms.CheckBox chkPrintDocumentHeaderOnEachPage;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code")]
        public frmPrintRosterDialog()
        {
            // Only creates the controls. The department list and both lookups stay empty, and
            // m_layerdict stays null.
            this.InitializeComponent();
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code")]
        public frmPrintRosterDialog(ts_DataDienstplanArten department, System.DateTime date, System.Nullable<bool> showOnlyTeamLeader)
        {
            this.InitializeComponent();
            this.kw.Value = date;
            m_showOnlyTeamleader = showOnlyTeamLeader;
            // BeginUpdate stops redrawing until EndUpdate while the items are added. Only the
            // current user's departments whose group belongs to the Staff module are listed. The
            // department passed in starts checked, matched with ==.
            this.clstDepartments.BeginUpdate();
            foreach (ts_DataDienstplanArten dep in ts_evt.BasicCache.DepartmentOfCurrentUser.Where(n => n.Gruppe.Modul == ts_Module.Staff))
            {
                this.clstDepartments.Items.Add(dep, dep == department);
            }
            this.clstDepartments.EndUpdate ();
            cboLayer.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo ("Value"));
            cboLayer.Properties.DisplayMember = "Value";
            // The layer lookup shows the Value column of each pair. The pair itself becomes
            // EditValue, which Print casts back to read its Key.
            var l = ts_Tools.EnumToList<ts_AuffLayer>();
            m_layerdict = l.ToDictionary(n => n.Key);
            cboLayer.Properties.DataSource = l;
            cboLayer.Properties.ShowHeader = false;
            cboLayer.Properties.ShowFooter = false;
            cboLayer.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // Starts with the NONE layer selected, so the cast in Print always finds a pair even
            // if the user never opens the list.
            cboLayer.EditValue = m_layerdict[ts_AuffLayer.NONE];
            cboPrintLayout.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name"));
            cboPrintLayout.Properties.DisplayMember = "Name";
            cboPrintLayout.Properties.DataSource = ts_evt.BasicCache.GetData_C<ts_DataDPLayout_C> (ts_BasicData.DPLayout);
            cboPrintLayout.Properties.ShowHeader = false;
            cboPrintLayout.Properties.ShowFooter = false;
            cboPrintLayout.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            // Setting EditValue raises EditValueChanged, so the layout's defaults replace the
            // designer defaults here. Without a layout the designer defaults remain and the OK
            // button has no Tag.
            if (department.DPPrintLayout != null)
            {
                cboPrintLayout.EditValue = department.DPPrintLayout;
            }
            // Data binding keeps the layer picker enabled only while the filter-by-layer box is
            // checked. This includes the cases where cboPrintLayout_EditValueChanged checks or
            // clears that box in code.
            cboLayer.DataBindings.Add("Enabled", chkByLayer, "Checked");
        }

        private IMessageService MessageService
        {
            get
            {
                // Resolved on first use and cached in m_messageService.
                return m_messageService ?? (m_messageService = Dependency.Resolve<IMessageService>());
            }
        }

        private System.Collections.Generic.IList<ts_DataDienstplanArten> GetDepartments()
        {
            // Keeps the list's visual order, which btnUp and btnDown change. That way the builder
            // receives the departments in the order the user arranged them.
            System.Collections.Generic.IList<ts_DataDienstplanArten> departments = new System.Collections.Generic.List<ts_DataDienstplanArten>(this.clstDepartments.CheckedItems.Count);
            foreach (ts_DataDienstplanArten item in this.clstDepartments.CheckedItems)
            {
                departments.Add(item);
            }
            return departments;
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Might produce false positives due to interface implementations, which is expected. S" +
            "ee issue http://tfs.example:8080/tfs/Infrastruktur/_workitems#_a=edit&" +
            "id=6103.")]
        private void Print(Jalbeno.Framework.OutputFunction format)
        {
            System.Collections.Generic.IList<ts_DataDienstplanArten> depts = this.GetDepartments();

            // The configuration is rebuilt from the current control state on every call. Nothing
            // from an earlier call carries over.
            RosterDocumentBuilderConfiguration config = new RosterDocumentBuilderConfiguration(
                kw.Value, (int)nudNumberOfPeriodsToIssue.Value)
            {
                Departments = depts,
                Layout = (ts_DataDPLayout)cboPrintLayout.EditValue,
                PrintFullHeaderOnEachPage = chkPrintHeaderOnEachPage.Checked,
                HeaderAsHeader = chkPrintDocumentHeaderOnEachPage.Checked,
                PrintMultipleDepartmentsAsOne = chkPrintMultipleDepartmentsAsOne.Checked,
                ShowOnlyTeamLeader = m_showOnlyTeamleader
            };
            // LayerFilter is set only when the box is checked. Otherwise it keeps whatever default
            // the configuration has.
            if (chkByLayer.Checked)
            {
                config.LayerFilter = ((System.Collections.Generic.KeyValuePair<ts_AuffLayer, string>)cboLayer.EditValue).Key;
            }
            // The builder is stored in the field before any output is produced, so the mail
            // callback can reach it from the preview.
            m_report = new RosterDocumentBuilder();
            m_report.Configure(config);
            ts_FileTools.FileFormat fileFormat;
            // Three functions map to a file format and fall through to SaveDocument. Preview hands
            // off to a command and returns. Any other value returns without output.
            switch (format)
            {
                case OutputFunction.PDF:
                    fileFormat = ts_FileTools.FileFormat.PDF;
                    break;
                case OutputFunction.DOC:
                    fileFormat = ts_FileTools.FileFormat.DOC;
                    break;
                case OutputFunction.ODT:
                    fileFormat = ts_FileTools.FileFormat.ODT;
                    break;
                case OutputFunction.Preview:
                    // These arguments go to the preview command. ODT is disabled there, Word and
                    // PDF are enabled, and mailing is routed back to preview_mailDocument.
                    var dict = new Dictionary<string, object>
                    {
                        {"report", m_report},
                        {"odt", false},
                        {"word", true},
                        {"pdf", true},
                        {"mailfunction", new TsDocumentPreviewView.MailDocument(this.preview_mailDocument)}
                    };

                    ICommandService cmsvc = Dependency.Resolve<ICommandService>();
                    cmsvc.ExecuteCommand("jalbeno.core.showtsdocumentpreview", dict);
                    return;
                default:
                    return;
            }
            m_documentOutputService = Dependency.Resolve<IDocumentOutputService>();
            // The roster document is created only here, after a file format has been chosen. The
            // dialog's window handle is passed along with it.
            m_documentOutputService.SaveDocument(fileFormat, String.Empty, kw.Value.GetYearAndKWFromDate(), m_report.CreateRosterDocument(), false, this.Handle);
        }

        private void preview_mailDocument(object sender, TsDocumentPreviewView.MaildocumentEventArgs e)
        {
            IMailerService mailerService = Dependency.Resolve<IMailerService>();
            try
            {
                // The subject joins, with commas, each checked department's short name followed by
                // the picker's week and year. For example, departments A and B give "A w-y,B w-y",
                // which is then inserted into the resource format.
                string sbj = string.Format(Properties.Resources.frmPrintRosterDialog_RosterForFormat, string.Join(",", GetDepartments().Select(n => n.ShortName + " " + kw.Value.GetKWfromDate() + "-" + kw.Value.GetYearFromDateByKW())));
                // The attachment is named after the subject plus the extension of the file the
                // preview wrote.
                var dp = new AttachmentInfo() { DisplayName = sbj + System.IO.Path.GetExtension(e.Path), FullFileName = e.Path };

                // The recipients are the people in the last built roster, not a list taken from
                // the departments.
                mailerService.SendMailTo(m_report.PersonsInRoster, null, null,
                    sbj, string.Empty, dp);
            }
            catch (Exception ex)
            {
                // Any failure while building or sending the mail is shown to the user and not
                // rethrown into the preview.
                MessageService.ShowError(ex);
                return;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Moves the first selected item up by one place. A copy is inserted above it, which pushes
        /// the original to index + 1, where it is then removed. For [A,B,C] with B at 1: the insert
        /// gives [B,A,B,C], then RemoveAt(2) gives [B,A,C]. The checked state is copied because the
        /// inserted item starts unchecked.
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if (clstDepartments.SelectedIndices.Count > 0)
            {
                int index = clstDepartments.SelectedIndices[0];
                if (index > 0)
                {
                    bool is_checked = clstDepartments.GetItemChecked(index);
                    object selected = clstDepartments.SelectedItem;
                    clstDepartments.Items.Insert(index - 1, selected);
                    clstDepartments.SetItemChecked(index - 1, is_checked);
                    clstDepartments.Items.RemoveAt(index + 1);
                    clstDepartments.SelectedItem = selected;
                }
            }

        }

        /// <summary>
        /// Mirrors btnUp. The copy is inserted two places down and the original is removed at
        /// index. For [A,B,C] with A at 0: the insert gives [A,B,A,C], then RemoveAt(0) gives
        /// [B,A,C]. Index + 2 may equal Count, which Insert accepts as an append.
        /// </summary>
        private void btnDown_Click(object sender, System.EventArgs e)
        {
            if (clstDepartments.SelectedIndices.Count > 0)
            {
                int index = clstDepartments.SelectedIndices[0];
                if (index < clstDepartments.Items.Count - 1)
                {
                    bool is_checked = clstDepartments.GetItemChecked(index);
                    object selected = clstDepartments.SelectedItem;
                    clstDepartments.Items.Insert(index + 2, selected);
                    clstDepartments.SetItemChecked(index + 2, is_checked);
                    clstDepartments.Items.RemoveAt(index);
                    clstDepartments.SelectedItem = selected;
                }
            }


        }

        /// <summary>
        /// Builds one menu entry per OutputFunction value. The Tag holds the enum value so the
        /// click handler can cast it back.
        /// </summary>
        private void frmPrintRosterDialog_Load(object sender, System.EventArgs e)
        {
            foreach (var i in ts_Tools.EnumToList<OutputFunction>())
            {
                var mi = new ToolStripMenuItem(i.Value) { Tag = i.Key };
                mi.Click += this.cmuOKItem_Click;
                cmuOK.Items.Add(mi);
            }
        }

        /// <summary>
        /// The chosen function becomes the split button's default as well, then it prints and
        /// closes.
        /// </summary>
        private void cmuOKItem_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            OutputFunction of = (OutputFunction)mi.Tag;
            sbtnOK.Tag = of;
            sbtnOK.Text = of.ConvertToString();
            this.Print(of);
            this.Close();
        }

        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            // With no Tag, which happens when no layout was ever selected, the default is a
            // preview.
            this.Print(sbtnOK.Tag != null ? (OutputFunction)sbtnOK.Tag : OutputFunction.Preview);
            this.Close();
        }

        private void frmPrintRosterDialog_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // The help topic is the form's Name with .htm, taken from the shared help file.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }

        /// <summary>
        /// Copies the chosen layout's stored defaults into every option, the OK button and the
        /// picker's time unit. A null or foreign EditValue changes nothing.
        /// </summary>
        private void cboPrintLayout_EditValueChanged(object sender, System.EventArgs e)
        {
            ts_DataDPLayout layout = cboPrintLayout.EditValue as ts_DataDPLayout;
            if (layout == null) return;
            this.chkByLayer.Checked = !layout.AuffLayerAutomatisch;
            // The layer is only preset for layouts that are not automatic. Otherwise the previous
            // layer selection stays, disabled.
            if (!layout.AuffLayerAutomatisch) cboLayer.EditValue = m_layerdict[layout.AuffLayer];
            this.chkPrintHeaderOnEachPage.Checked = layout.PrintHeaderOnEachPage;
            this.chkPrintDocumentHeaderOnEachPage.Checked = layout.HeaderAsHeader;
            this.chkPrintMultipleDepartmentsAsOne.Checked = layout.PrintMultipleDepartmentsAsOne;
            this.sbtnOK.Text = layout.DefaultFormat.ConvertToString();
            this.sbtnOK.Tag = layout.DefaultFormat;
            this.kw.TimeUnit = layout.MonthPeriod ? KWMonthPicker.eTimeUnit.Month : KWMonthPicker.eTimeUnit.Week;
            // Clamps the layout's count into the control's range. For example, a stored 0 becomes
            // the Minimum of 1 that InitializeComponent sets.
            this.nudNumberOfPeriodsToIssue.Value = Math.Min(Math.Max(this.nudNumberOfPeriodsToIssue.Minimum, layout.NumberOfPeriodsToIssue), this.nudNumberOfPeriodsToIssue.Maximum);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls from the form's resources. btnCancel carries
        /// DialogResult.Cancel and is the form's CancelButton, and the form is fixed-size and stays
        /// on top.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrintRosterDialog));
            this.clstDepartments = new System.Windows.Forms.CheckedListBox();
            this.lblWeek = new System.Windows.Forms.Label();
            this.lblDepartment = new System.Windows.Forms.Label();
            this.gbSelection = new System.Windows.Forms.GroupBox();
            this.nudNumberOfPeriodsToIssue = new System.Windows.Forms.NumericUpDown();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.kw = new Jalbeno.Framework.Forms.KWMonthPicker();
            this.gbLayout = new System.Windows.Forms.GroupBox();
            this.chkByLayer = new System.Windows.Forms.CheckBox();
            this.cboLayer = new DevExpress.XtraEditors.LookUpEdit();
            this.cboPrintLayout = new DevExpress.XtraEditors.LookUpEdit();
            this.chkPrintMultipleDepartmentsAsOne = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkPrintHeaderOnEachPage = new System.Windows.Forms.CheckBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.sbtnOK = new Jalbeno.Framework.Forms.SplitButton();
            this.cmuOK = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.chkPrintDocumentHeaderOnEachPage = new System.Windows.Forms.CheckBox();
            this.gbSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfPeriodsToIssue)).BeginInit();
            this.gbLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLayer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrintLayout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // clstDepartments
            // 
            this.clstDepartments.CheckOnClick = true;
            resources.ApplyResources(this.clstDepartments, "clstDepartments");
            this.clstDepartments.FormattingEnabled = true;
            this.clstDepartments.Name = "clstDepartments";
            // 
            // lblWeek
            // 
            resources.ApplyResources(this.lblWeek, "lblWeek");
            this.lblWeek.Name = "lblWeek";
            // 
            // lblDepartment
            // 
            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";
            // 
            // gbSelection
            // 
            this.gbSelection.Controls.Add(this.nudNumberOfPeriodsToIssue);
            this.gbSelection.Controls.Add(this.btnUp);
            this.gbSelection.Controls.Add(this.btnDown);
            this.gbSelection.Controls.Add(this.clstDepartments);
            this.gbSelection.Controls.Add(this.kw);
            this.gbSelection.Controls.Add(this.lblDepartment);
            this.gbSelection.Controls.Add(this.lblWeek);
            resources.ApplyResources(this.gbSelection, "gbSelection");
            this.gbSelection.Name = "gbSelection";
            this.gbSelection.TabStop = false;
            // 
            // nudNumberOfPeriodsToIssue
            // 
            resources.ApplyResources(this.nudNumberOfPeriodsToIssue, "nudNumberOfPeriodsToIssue");
            this.nudNumberOfPeriodsToIssue.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfPeriodsToIssue.Name = "nudNumberOfPeriodsToIssue";
            this.toolTip1.SetToolTip(this.nudNumberOfPeriodsToIssue, resources.GetString("nudNumberOfPeriodsToIssue.ToolTip"));
            this.nudNumberOfPeriodsToIssue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Name = "btnUp";
            this.toolTip1.SetToolTip(this.btnUp, resources.GetString("btnUp.ToolTip"));
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Name = "btnDown";
            this.toolTip1.SetToolTip(this.btnDown, resources.GetString("btnDown.ToolTip"));
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // kw
            // 
            resources.ApplyResources(this.kw, "kw");
            this.kw.BackColor = System.Drawing.Color.Transparent;
            this.kw.Name = "kw";
            this.kw.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Week;
            // 
            // gbLayout
            // 
            this.gbLayout.Controls.Add(this.chkPrintDocumentHeaderOnEachPage);
            this.gbLayout.Controls.Add(this.chkByLayer);
            this.gbLayout.Controls.Add(this.cboLayer);
            this.gbLayout.Controls.Add(this.cboPrintLayout);
            this.gbLayout.Controls.Add(this.chkPrintMultipleDepartmentsAsOne);
            this.gbLayout.Controls.Add(this.label2);
            this.gbLayout.Controls.Add(this.chkPrintHeaderOnEachPage);
            this.gbLayout.Controls.Add(this.lblTemplate);
            resources.ApplyResources(this.gbLayout, "gbLayout");
            this.gbLayout.Name = "gbLayout";
            this.gbLayout.TabStop = false;
            // 
            // chkByLayer
            // 
            resources.ApplyResources(this.chkByLayer, "chkByLayer");
            this.chkByLayer.Name = "chkByLayer";
            this.chkByLayer.UseVisualStyleBackColor = true;
            // 
            // cboLayer
            // 
            resources.ApplyResources(this.cboLayer, "cboLayer");
            this.cboLayer.Name = "cboLayer";
            this.cboLayer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboLayer.Properties.Buttons"))))});
            // 
            // cboPrintLayout
            // 
            resources.ApplyResources(this.cboPrintLayout, "cboPrintLayout");
            this.cboPrintLayout.Name = "cboPrintLayout";
            this.cboPrintLayout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPrintLayout.Properties.Buttons"))))});
            this.cboPrintLayout.EditValueChanged += new System.EventHandler(this.cboPrintLayout_EditValueChanged);
            // 
            // chkPrintMultipleDepartmentsAsOne
            // 
            resources.ApplyResources(this.chkPrintMultipleDepartmentsAsOne, "chkPrintMultipleDepartmentsAsOne");
            this.chkPrintMultipleDepartmentsAsOne.Name = "chkPrintMultipleDepartmentsAsOne";
            this.chkPrintMultipleDepartmentsAsOne.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkPrintHeaderOnEachPage
            // 
            resources.ApplyResources(this.chkPrintHeaderOnEachPage, "chkPrintHeaderOnEachPage");
            this.chkPrintHeaderOnEachPage.Name = "chkPrintHeaderOnEachPage";
            this.toolTip1.SetToolTip(this.chkPrintHeaderOnEachPage, resources.GetString("chkPrintHeaderOnEachPage.ToolTip"));
            this.chkPrintHeaderOnEachPage.UseVisualStyleBackColor = true;
            // 
            // lblTemplate
            // 
            resources.ApplyResources(this.lblTemplate, "lblTemplate");
            this.lblTemplate.Name = "lblTemplate";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.AlwaysShowMenu = false;
            this.sbtnOK.ContextMenuStrip = this.cmuOK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.SplitMenuStrip = this.cmuOK;
            this.sbtnOK.UseVisualStyleBackColor = true;
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // cmuOK
            // 
            resources.ApplyResources(this.cmuOK, "cmuOK");
            this.cmuOK.Name = "cmuOK";
            // 
            // chkPrintDocumentHeaderOnEachPage
            // 
            resources.ApplyResources(this.chkPrintDocumentHeaderOnEachPage, "chkPrintDocumentHeaderOnEachPage");
            this.chkPrintDocumentHeaderOnEachPage.Name = "chkPrintDocumentHeaderOnEachPage";
            this.chkPrintDocumentHeaderOnEachPage.UseVisualStyleBackColor = true;
            // 
            // frmPrintRosterDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbSelection);
            this.Controls.Add(this.gbLayout);
            this.Controls.Add(this.sbtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintRosterDialog";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmPrintRosterDialog_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrintRosterDialog_HelpRequested);
            this.gbSelection.ResumeLayout(false);
            this.gbSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfPeriodsToIssue)).EndInit();
            this.gbLayout.ResumeLayout(false);
            this.gbLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboLayer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPrintLayout.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
