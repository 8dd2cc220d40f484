namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class frmPrint
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrint));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.DepartmentSelectionSettings departmentSelectionSettings1 = new Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.DepartmentSelectionSettings();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbEmployees = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.ctrlSelectPersDepartment1 = new Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment();
            this.pnlEmplyeeDistance = new System.Windows.Forms.Panel();
            this.gbSettings = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlSettings = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.pnlPeriodDistance = new System.Windows.Forms.Panel();
            this.gbPeriod = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel2 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.nudNumberOfMonth = new System.Windows.Forms.NumericUpDown();
            this.cboMonth = new System.Windows.Forms.ComboBox();
            this.rbYear = new System.Windows.Forms.RadioButton();
            this.lilblNextYear = new System.Windows.Forms.LinkLabel();
            this.lilblPreviousYear = new System.Windows.Forms.LinkLabel();
            this.txtYear = new System.Windows.Forms.TextBox();
            this.lilblNextMonth = new System.Windows.Forms.LinkLabel();
            this.lilblPreviousMonth = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.rbFree = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.pnlGeneralDistance = new System.Windows.Forms.Panel();
            this.gbGeneral = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.gbpnlGeneral = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            this.tvRapport = new System.Windows.Forms.TreeView();
            this.c1PrintPreviewControl1 = new C1.Win.C1Preview.C1PrintPreviewControl();
            this.bsReport = new System.Windows.Forms.BindingSource(this.components);
            this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
            this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbEmployees)).BeginInit();
            this.gbEmployees.SuspendLayout();
            this.ultraExpandableGroupBoxPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbSettings)).BeginInit();
            this.gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbPeriod)).BeginInit();
            this.gbPeriod.SuspendLayout();
            this.ultraExpandableGroupBoxPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).BeginInit();
            this.gbGeneral.SuspendLayout();
            this.gbpnlGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1.PreviewPane)).BeginInit();
            this.c1PrintPreviewControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
            this.ultraExpandableGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gbEmployees);
            this.splitContainer1.Panel1.Controls.Add(this.pnlEmplyeeDistance);
            this.splitContainer1.Panel1.Controls.Add(this.gbSettings);
            this.splitContainer1.Panel1.Controls.Add(this.pnlPeriodDistance);
            this.splitContainer1.Panel1.Controls.Add(this.gbPeriod);
            this.splitContainer1.Panel1.Controls.Add(this.pnlGeneralDistance);
            this.splitContainer1.Panel1.Controls.Add(this.gbGeneral);
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.c1PrintPreviewControl1);
            // 
            // gbEmployees
            // 
            this.gbEmployees.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.gbEmployees.ContentAreaAppearance = appearance1;
            this.gbEmployees.ContentPadding.Bottom = 6;
            this.gbEmployees.ContentPadding.Left = 6;
            this.gbEmployees.ContentPadding.Right = 6;
            this.gbEmployees.ContentPadding.Top = 6;
            this.gbEmployees.Controls.Add(this.ultraExpandableGroupBoxPanel3);
            resources.ApplyResources(this.gbEmployees, "gbEmployees");
            this.gbEmployees.ExpandedSize = new System.Drawing.Size(283, 209);
            this.gbEmployees.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance2.FontData.Name = resources.GetString("resource.Name");
            appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            resources.ApplyResources(appearance2, "appearance2");
            this.gbEmployees.HeaderAppearance = appearance2;
            this.gbEmployees.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbEmployees.Name = "gbEmployees";
            this.gbEmployees.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraExpandableGroupBoxPanel3
            // 
            this.ultraExpandableGroupBoxPanel3.Controls.Add(this.ctrlSelectPersDepartment1);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel3, "ultraExpandableGroupBoxPanel3");
            this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
            // 
            // ctrlSelectPersDepartment1
            // 
            this.ctrlSelectPersDepartment1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ctrlSelectPersDepartment1, "ctrlSelectPersDepartment1");
            this.ctrlSelectPersDepartment1.Name = "ctrlSelectPersDepartment1";
            departmentSelectionSettings1.ShowOnlyContractsOfMonth = false;
            departmentSelectionSettings1.TreeListType = Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.TreeList.TreeList;
            this.ctrlSelectPersDepartment1.Settings = departmentSelectionSettings1;
            this.ctrlSelectPersDepartment1.TreeType = Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.TreeList.TreeList;
            this.ctrlSelectPersDepartment1.ContractsChanged += new Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.contractsChanged(this.ctrlSelectPersDepartment1_ContractsChanged);
            // 
            // pnlEmplyeeDistance
            // 
            resources.ApplyResources(this.pnlEmplyeeDistance, "pnlEmplyeeDistance");
            this.pnlEmplyeeDistance.Name = "pnlEmplyeeDistance";
            // 
            // gbSettings
            // 
            this.gbSettings.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance3.BackColor = System.Drawing.SystemColors.Control;
            this.gbSettings.ContentAreaAppearance = appearance3;
            this.gbSettings.ContentPadding.Bottom = 6;
            this.gbSettings.ContentPadding.Left = 6;
            this.gbSettings.ContentPadding.Right = 6;
            this.gbSettings.ContentPadding.Top = 6;
            this.gbSettings.Controls.Add(this.gbpnlSettings);
            resources.ApplyResources(this.gbSettings, "gbSettings");
            this.gbSettings.ExpandedSize = new System.Drawing.Size(283, 273);
            this.gbSettings.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance4.FontData.Name = resources.GetString("resource.Name1");
            appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
            resources.ApplyResources(appearance4, "appearance4");
            this.gbSettings.HeaderAppearance = appearance4;
            this.gbSettings.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlSettings
            // 
            resources.ApplyResources(this.gbpnlSettings, "gbpnlSettings");
            this.gbpnlSettings.Name = "gbpnlSettings";
            // 
            // pnlPeriodDistance
            // 
            resources.ApplyResources(this.pnlPeriodDistance, "pnlPeriodDistance");
            this.pnlPeriodDistance.Name = "pnlPeriodDistance";
            // 
            // gbPeriod
            // 
            this.gbPeriod.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance5.BackColor = System.Drawing.SystemColors.Control;
            this.gbPeriod.ContentAreaAppearance = appearance5;
            this.gbPeriod.ContentPadding.Bottom = 6;
            this.gbPeriod.ContentPadding.Left = 6;
            this.gbPeriod.ContentPadding.Right = 6;
            this.gbPeriod.ContentPadding.Top = 6;
            this.gbPeriod.Controls.Add(this.ultraExpandableGroupBoxPanel2);
            resources.ApplyResources(this.gbPeriod, "gbPeriod");
            this.gbPeriod.ExpandedSize = new System.Drawing.Size(396, 206);
            this.gbPeriod.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance6.FontData.Name = resources.GetString("resource.Name2");
            appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints2")));
            resources.ApplyResources(appearance6, "appearance6");
            this.gbPeriod.HeaderAppearance = appearance6;
            this.gbPeriod.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbPeriod.Name = "gbPeriod";
            this.gbPeriod.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // ultraExpandableGroupBoxPanel2
            // 
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.nudNumberOfMonth);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.cboMonth);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.rbYear);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lilblNextYear);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lilblPreviousYear);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.txtYear);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lilblNextMonth);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.lilblPreviousMonth);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.btnOK);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.dtpTo);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.dtpFrom);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.rbFree);
            this.ultraExpandableGroupBoxPanel2.Controls.Add(this.rbMonth);
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel2, "ultraExpandableGroupBoxPanel2");
            this.ultraExpandableGroupBoxPanel2.Name = "ultraExpandableGroupBoxPanel2";
            // 
            // nudNumberOfMonth
            // 
            resources.ApplyResources(this.nudNumberOfMonth, "nudNumberOfMonth");
            this.nudNumberOfMonth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfMonth.Name = "nudNumberOfMonth";
            this.nudNumberOfMonth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfMonth.ValueChanged += new System.EventHandler(this.nudNumberOfMonth_ValueChanged);
            this.nudNumberOfMonth.Enter += new System.EventHandler(this.nudNumberOfMonth_Enter);
            // 
            // cboMonth
            // 
            this.cboMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonth.FormattingEnabled = true;
            resources.ApplyResources(this.cboMonth, "cboMonth");
            this.cboMonth.Name = "cboMonth";
            this.cboMonth.SelectedIndexChanged += new System.EventHandler(this.cboMonth_SelectedIndexChanged);
            this.cboMonth.Enter += new System.EventHandler(this.cboMonth_Enter);
            // 
            // rbYear
            // 
            resources.ApplyResources(this.rbYear, "rbYear");
            this.rbYear.BackColor = System.Drawing.Color.Transparent;
            this.rbYear.Name = "rbYear";
            this.rbYear.UseVisualStyleBackColor = false;
            // 
            // lilblNextYear
            // 
            resources.ApplyResources(this.lilblNextYear, "lilblNextYear");
            this.lilblNextYear.BackColor = System.Drawing.Color.Transparent;
            this.lilblNextYear.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lilblNextYear.Name = "lilblNextYear";
            this.lilblNextYear.TabStop = true;
            this.lilblNextYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lilblNextYear_LinkClicked);
            this.lilblNextYear.Enter += new System.EventHandler(this.lilblNextYear_Enter);
            // 
            // lilblPreviousYear
            // 
            resources.ApplyResources(this.lilblPreviousYear, "lilblPreviousYear");
            this.lilblPreviousYear.BackColor = System.Drawing.Color.Transparent;
            this.lilblPreviousYear.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lilblPreviousYear.Name = "lilblPreviousYear";
            this.lilblPreviousYear.TabStop = true;
            this.lilblPreviousYear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lilblPreviousYear_LinkClicked);
            this.lilblPreviousYear.Enter += new System.EventHandler(this.lilblPreviousYear_Enter);
            // 
            // txtYear
            // 
            resources.ApplyResources(this.txtYear, "txtYear");
            this.txtYear.Name = "txtYear";
            this.txtYear.Validating += new System.ComponentModel.CancelEventHandler(this.txtYear_Validating);
            this.txtYear.Validated += new System.EventHandler(this.txtYear_Validated);
            // 
            // lilblNextMonth
            // 
            resources.ApplyResources(this.lilblNextMonth, "lilblNextMonth");
            this.lilblNextMonth.BackColor = System.Drawing.Color.Transparent;
            this.lilblNextMonth.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lilblNextMonth.Name = "lilblNextMonth";
            this.lilblNextMonth.TabStop = true;
            this.lilblNextMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lilblNextMonth_LinkClicked);
            this.lilblNextMonth.Enter += new System.EventHandler(this.lilblNextMonth_Enter);
            // 
            // lilblPreviousMonth
            // 
            resources.ApplyResources(this.lilblPreviousMonth, "lilblPreviousMonth");
            this.lilblPreviousMonth.BackColor = System.Drawing.Color.Transparent;
            this.lilblPreviousMonth.LinkColor = System.Drawing.SystemColors.ControlText;
            this.lilblPreviousMonth.Name = "lilblPreviousMonth";
            this.lilblPreviousMonth.TabStop = true;
            this.lilblPreviousMonth.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lilblPreviousMonth_LinkClicked);
            this.lilblPreviousMonth.Enter += new System.EventHandler(this.lilblPreviousMonth_Enter);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpTo, "dtpTo");
            this.dtpTo.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpTo.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Enter += new System.EventHandler(this.dtpTo_Enter);
            this.dtpTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpTo_KeyDown);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpFrom, "dtpFrom");
            this.dtpFrom.MaxDate = new System.DateTime(3000, 12, 31, 0, 0, 0, 0);
            this.dtpFrom.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            this.dtpFrom.Enter += new System.EventHandler(this.dtpFrom_Enter);
            this.dtpFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpFrom_KeyDown);
            // 
            // rbFree
            // 
            resources.ApplyResources(this.rbFree, "rbFree");
            this.rbFree.BackColor = System.Drawing.Color.Transparent;
            this.rbFree.Name = "rbFree";
            this.rbFree.UseVisualStyleBackColor = false;
            // 
            // rbMonth
            // 
            resources.ApplyResources(this.rbMonth, "rbMonth");
            this.rbMonth.BackColor = System.Drawing.Color.Transparent;
            this.rbMonth.Checked = true;
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.TabStop = true;
            this.rbMonth.UseVisualStyleBackColor = false;
            this.rbMonth.CheckedChanged += new System.EventHandler(this.rbMonth_CheckedChanged);
            // 
            // pnlGeneralDistance
            // 
            resources.ApplyResources(this.pnlGeneralDistance, "pnlGeneralDistance");
            this.pnlGeneralDistance.Name = "pnlGeneralDistance";
            // 
            // gbGeneral
            // 
            this.gbGeneral.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            this.gbGeneral.ContentAreaAppearance = appearance7;
            this.gbGeneral.ContentPadding.Bottom = 6;
            this.gbGeneral.ContentPadding.Left = 6;
            this.gbGeneral.ContentPadding.Right = 6;
            this.gbGeneral.ContentPadding.Top = 6;
            this.gbGeneral.Controls.Add(this.gbpnlGeneral);
            resources.ApplyResources(this.gbGeneral, "gbGeneral");
            this.gbGeneral.ExpandedSize = new System.Drawing.Size(283, 121);
            this.gbGeneral.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
            appearance8.FontData.Name = resources.GetString("resource.Name3");
            appearance8.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints3")));
            resources.ApplyResources(appearance8, "appearance8");
            this.gbGeneral.HeaderAppearance = appearance8;
            this.gbGeneral.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
            // 
            // gbpnlGeneral
            // 
            this.gbpnlGeneral.Controls.Add(this.tvRapport);
            resources.ApplyResources(this.gbpnlGeneral, "gbpnlGeneral");
            this.gbpnlGeneral.Name = "gbpnlGeneral";
            // 
            // tvRapport
            // 
            this.tvRapport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.tvRapport, "tvRapport");
            this.tvRapport.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tvRapport.FullRowSelect = true;
            this.tvRapport.HideSelection = false;
            this.tvRapport.ItemHeight = 14;
            this.tvRapport.Name = "tvRapport";
            this.tvRapport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvRapport_AfterSelect);
            // 
            // c1PrintPreviewControl1
            // 
            this.c1PrintPreviewControl1.AvailablePreviewActions = ((C1.Win.C1Preview.C1PreviewActionFlags)(1936848654));
            resources.ApplyResources(this.c1PrintPreviewControl1, "c1PrintPreviewControl1");
            this.c1PrintPreviewControl1.ImageSet = ((C1.Win.C1Preview.ImageSetEnum)(4));
            this.c1PrintPreviewControl1.Name = "c1PrintPreviewControl1";
            this.c1PrintPreviewControl1.NavigationPanelVisible = false;
            // 
            // c1PrintPreviewControl1.OutlineView
            // 
            resources.ApplyResources(this.c1PrintPreviewControl1.PreviewOutlineView, "c1PrintPreviewControl1.OutlineView");
            this.c1PrintPreviewControl1.PreviewOutlineView.Name = "OutlineView";
            // 
            // c1PrintPreviewControl1.PreviewPane
            // 
            this.c1PrintPreviewControl1.PreviewPane.CompatibilityOptions.DefaultSmoothingMode = true;
            this.c1PrintPreviewControl1.PreviewPane.IntegrateExternalTools = true;
            this.c1PrintPreviewControl1.PreviewPane.ShowRulers = 0;
            resources.ApplyResources(this.c1PrintPreviewControl1.PreviewPane, "c1PrintPreviewControl1.PreviewPane");
            // 
            // c1PrintPreviewControl1.PreviewTextSearchPanel
            // 
            resources.ApplyResources(this.c1PrintPreviewControl1.PreviewTextSearchPanel, "c1PrintPreviewControl1.PreviewTextSearchPanel");
            this.c1PrintPreviewControl1.PreviewTextSearchPanel.Name = "PreviewTextSearchPanel";
            // 
            // c1PrintPreviewControl1.ThumbnailView
            // 
            resources.ApplyResources(this.c1PrintPreviewControl1.PreviewThumbnailView, "c1PrintPreviewControl1.ThumbnailView");
            this.c1PrintPreviewControl1.PreviewThumbnailView.Name = "ThumbnailView";
            this.c1PrintPreviewControl1.PreviewThumbnailView.UseImageAsThumbnail = false;
            this.c1PrintPreviewControl1.StatusBarVisible = false;
            // 
            // 
            // 
            this.c1PrintPreviewControl1.ToolBars.File.Open.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.Image")));
            this.c1PrintPreviewControl1.ToolBars.File.Open.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.File.Open.Name = "btnFileOpen";
            this.c1PrintPreviewControl1.ToolBars.File.Open.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.Size")));
            this.c1PrintPreviewControl1.ToolBars.File.Open.Tag = "C1PreviewActionEnum.FileOpen";
            this.c1PrintPreviewControl1.ToolBars.File.Open.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.File.Open.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.File.Open.Visible = ((bool)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Open.Visible")));
            this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.Image")));
            this.c1PrintPreviewControl1.ToolBars.File.PageSetup.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Name = "btnPageSetup";
            this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.PageSetup.Size")));
            this.c1PrintPreviewControl1.ToolBars.File.PageSetup.Tag = "C1PreviewActionEnum.PageSetup";
            this.c1PrintPreviewControl1.ToolBars.File.PageSetup.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.File.PageSetup.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.File.Print.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.Image")));
            this.c1PrintPreviewControl1.ToolBars.File.Print.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.File.Print.Name = "btnPrint";
            this.c1PrintPreviewControl1.ToolBars.File.Print.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Print.Size")));
            this.c1PrintPreviewControl1.ToolBars.File.Print.Tag = "C1PreviewActionEnum.Print";
            this.c1PrintPreviewControl1.ToolBars.File.Print.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.File.Print.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.Image")));
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.Name = "btnReflow";
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.Size")));
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.Tag = "C1PreviewActionEnum.Reflow";
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.File.Reflow.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.File.Reflow.Visible = ((bool)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Reflow.Visible")));
            this.c1PrintPreviewControl1.ToolBars.File.Save.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.Image")));
            this.c1PrintPreviewControl1.ToolBars.File.Save.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.File.Save.Name = "btnFileSave";
            this.c1PrintPreviewControl1.ToolBars.File.Save.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.File.Save.Size")));
            this.c1PrintPreviewControl1.ToolBars.File.Save.Tag = "C1PreviewActionEnum.FileSave";
            this.c1PrintPreviewControl1.ToolBars.File.Save.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.File.Save.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Image")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Name = "btnGoFirst";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.Tag = "C1PreviewActionEnum.GoFirst";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Navigation.GoFirst.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Image")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Name = "btnGoLast";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.Tag = "C1PreviewActionEnum.GoLast";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Navigation.GoLast.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Image")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Name = "btnGoNext";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.Tag = "C1PreviewActionEnum.GoNext";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Navigation.GoNext.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Image")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Name = "btnGoPrev";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.Tag = "C1PreviewActionEnum.GoPrev";
            this.c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Navigation.GoPrev.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Image")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Name = "btnHistoryNext";
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Tag = "C1PreviewActionEnum.HistoryNext";
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Visible = ((bool)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryNext.Visible")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Image")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Name = "btnHistoryPrev";
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Tag = "C1PreviewActionEnum.HistoryPrev";
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Visible = ((bool)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.HistoryPrev.Visible")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Name = "lblOfPages";
            this.c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.LblOfPages.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Name = "lblPage";
            this.c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Navigation.LblPage.Size")));
            this.c1PrintPreviewControl1.ToolBars.Navigation.ToolTipPageNo = null;
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Checked = true;
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.Image")));
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Name = "btnPageContinuous";
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Continuous.Size")));
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.Tag = "C1PreviewActionEnum.PageContinuous";
            this.c1PrintPreviewControl1.ToolBars.Page.Continuous.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Page.Continuous.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Page.Facing.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.Image")));
            this.c1PrintPreviewControl1.ToolBars.Page.Facing.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Page.Facing.Name = "btnPageFacing";
            this.c1PrintPreviewControl1.ToolBars.Page.Facing.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Facing.Size")));
            this.c1PrintPreviewControl1.ToolBars.Page.Facing.Tag = "C1PreviewActionEnum.PageFacing";
            this.c1PrintPreviewControl1.ToolBars.Page.Facing.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Page.Facing.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Image")));
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Name = "btnPageFacingContinuous";
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Size")));
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Tag = "C1PreviewActionEnum.PageFacingContinuous";
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Visible = ((bool)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.FacingContinuous.Visible")));
            this.c1PrintPreviewControl1.ToolBars.Page.Single.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.Image")));
            this.c1PrintPreviewControl1.ToolBars.Page.Single.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Page.Single.Name = "btnPageSingle";
            this.c1PrintPreviewControl1.ToolBars.Page.Single.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Page.Single.Size")));
            this.c1PrintPreviewControl1.ToolBars.Page.Single.Tag = "C1PreviewActionEnum.PageSingle";
            this.c1PrintPreviewControl1.ToolBars.Page.Single.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Page.Single.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Text.Find.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.Image")));
            this.c1PrintPreviewControl1.ToolBars.Text.Find.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Text.Find.Name = "btnFind";
            this.c1PrintPreviewControl1.ToolBars.Text.Find.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.Find.Size")));
            this.c1PrintPreviewControl1.ToolBars.Text.Find.Tag = "C1PreviewActionEnum.Find";
            this.c1PrintPreviewControl1.ToolBars.Text.Find.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Text.Find.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.Checked = true;
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.Image")));
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.Name = "btnHandTool";
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.Hand.Size")));
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.Tag = "C1PreviewActionEnum.HandTool";
            this.c1PrintPreviewControl1.ToolBars.Text.Hand.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Text.Hand.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.Image")));
            this.c1PrintPreviewControl1.ToolBars.Text.SelectText.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Name = "btnSelectTextTool";
            this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Text.SelectText.Size")));
            this.c1PrintPreviewControl1.ToolBars.Text.SelectText.Tag = "C1PreviewActionEnum.SelectTextTool";
            this.c1PrintPreviewControl1.ToolBars.Text.SelectText.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Text.SelectText.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Zoom.ToolTipToolZoomIn = null;
            this.c1PrintPreviewControl1.ToolBars.Zoom.ToolTipToolZoomOut = null;
            this.c1PrintPreviewControl1.ToolBars.Zoom.ToolTipZoomFactor = null;
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Image")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Name = "btnZoomIn";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Size")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.Tag = "C1PreviewActionEnum.ZoomIn";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Zoom.ZoomIn.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Name = "itemZoomInTool";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool.Size")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Image")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Name = "btnZoomOut";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Size")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.Tag = "C1PreviewActionEnum.ZoomOut";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOut.ToolTipText");
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Name = "itemZoomOutTool";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool.Size")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomInTool,
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomOutTool});
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Image = ((System.Drawing.Image)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Image")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ImageTransparentColor = ((System.Drawing.Color)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ImageTransparentColor")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Name = "btnZoomTool";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Size = ((System.Drawing.Size)(resources.GetObject("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Size")));
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.Tag = "C1PreviewActionEnum.ZoomInTool";
            this.c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ToolTipText = resources.GetString("c1PrintPreviewControl1.ToolBars.Zoom.ZoomTool.ToolTipText");
            // 
            // ultraExpandableGroupBox1
            // 
            this.ultraExpandableGroupBox1.CaptionAlignment = Infragistics.Win.Misc.GroupBoxCaptionAlignment.Far;
            appearance9.BackColor = System.Drawing.SystemColors.Control;
            this.ultraExpandableGroupBox1.ContentAreaAppearance = appearance9;
            this.ultraExpandableGroupBox1.ContentPadding.Bottom = 6;
            this.ultraExpandableGroupBox1.ContentPadding.Left = 6;
            this.ultraExpandableGroupBox1.ContentPadding.Right = 6;
            this.ultraExpandableGroupBox1.ContentPadding.Top = 6;
            this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
            this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(0, 0);
            resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
            this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
            // 
            // ultraExpandableGroupBoxPanel1
            // 
            resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
            this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
            // 
            // frmPrint
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "frmPrint";
            this.ViewClosing += new System.ComponentModel.CancelEventHandler(this.frmPrint_ViewClosing);
            this.Load += new System.EventHandler(this.frmPrint_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbEmployees)).EndInit();
            this.gbEmployees.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbSettings)).EndInit();
            this.gbSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbPeriod)).EndInit();
            this.gbPeriod.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.ResumeLayout(false);
            this.ultraExpandableGroupBoxPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).EndInit();
            this.gbGeneral.ResumeLayout(false);
            this.gbpnlGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1.PreviewPane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreviewControl1)).EndInit();
            this.c1PrintPreviewControl1.ResumeLayout(false);
            this.c1PrintPreviewControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
            this.ultraExpandableGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private C1.Win.C1Preview.C1PrintPreviewControl c1PrintPreviewControl1;
        private System.Windows.Forms.BindingSource bsReport;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbPeriod;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.RadioButton rbFree;
        private System.Windows.Forms.RadioButton rbMonth;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbGeneral;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlGeneral;
        private System.Windows.Forms.TreeView tvRapport;
        private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbEmployees;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
        private Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment ctrlSelectPersDepartment1;
        private Infragistics.Win.Misc.UltraExpandableGroupBox gbSettings;
        private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel gbpnlSettings;
        private System.Windows.Forms.Panel pnlEmplyeeDistance;
        private System.Windows.Forms.Panel pnlPeriodDistance;
        private System.Windows.Forms.Panel pnlGeneralDistance;
        private System.Windows.Forms.RadioButton rbYear;
        private System.Windows.Forms.LinkLabel lilblNextYear;
        private System.Windows.Forms.LinkLabel lilblPreviousYear;
        private System.Windows.Forms.TextBox txtYear;
        private System.Windows.Forms.LinkLabel lilblNextMonth;
        private System.Windows.Forms.LinkLabel lilblPreviousMonth;
        private System.Windows.Forms.ComboBox cboMonth;
        private System.Windows.Forms.NumericUpDown nudNumberOfMonth;
    }
}
