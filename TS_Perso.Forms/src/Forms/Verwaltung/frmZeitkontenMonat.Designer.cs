namespace Jalbeno.Perso.Forms.Verwaltung
{
  partial class frmZeitkontenMonat
  {
    private System.ComponentModel.IContainer components;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZeitkontenMonat));
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      this.ctmsGrid = new System.Windows.Forms.ContextMenuStrip();
      this.tsmiNew = new System.Windows.Forms.ToolStripMenuItem();
      this.tsmiDetails = new System.Windows.Forms.ToolStripMenuItem();
      this.scMain = new System.Windows.Forms.SplitContainer();
      this.panel3 = new System.Windows.Forms.Panel();
      this.ultraExpandableGroupBox5 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
      this.ultraExpandableGroupBoxPanel5 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
      this.tsCtrlSelectPersDepartment1 = new Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment();
      this.panel4 = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.ultraExpandableGroupBox3 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
      this.ultraExpandableGroupBoxPanel3 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
      this.lstZeitkto = new System.Windows.Forms.ListBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.ultraExpandableGroupBox4 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
      this.ultraExpandableGroupBoxPanel4 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
      this.cboAccountType = new DevExpress.XtraEditors.LookUpEdit();
      this.label3 = new System.Windows.Forms.Label();
      this.kwMonthPicker2 = new Jalbeno.Framework.Forms.KWMonthPicker();
      this.kwMonthPicker1 = new Jalbeno.Framework.Forms.KWMonthPicker();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.timeAccountList1 = new TimeAccountList();
      this.timeAccountsPerMonthMatrix2 = new TimeAccountsPerMonthMatrix();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsmiMnuNew = new System.Windows.Forms.ToolStripButton();
      this.tsbPrint = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiTableView = new System.Windows.Forms.ToolStripButton();
      this.tsmiListView = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsmiView = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsmiGroup = new System.Windows.Forms.ToolStripMenuItem();
      this.ultraExpandableGroupBox1 = new Infragistics.Win.Misc.UltraExpandableGroupBox();
      this.ultraExpandableGroupBoxPanel1 = new Infragistics.Win.Misc.UltraExpandableGroupBoxPanel();
      this.ctmsGrid.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
      this.scMain.Panel1.SuspendLayout();
      this.scMain.Panel2.SuspendLayout();
      this.scMain.SuspendLayout();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox5)).BeginInit();
      this.ultraExpandableGroupBox5.SuspendLayout();
      this.ultraExpandableGroupBoxPanel5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).BeginInit();
      this.ultraExpandableGroupBox3.SuspendLayout();
      this.ultraExpandableGroupBoxPanel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox4)).BeginInit();
      this.ultraExpandableGroupBox4.SuspendLayout();
      this.ultraExpandableGroupBoxPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboAccountType.Properties)).BeginInit();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).BeginInit();
      this.ultraExpandableGroupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // ctmsGrid
      // 
      this.ctmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNew,
            this.tsmiDetails});
      this.ctmsGrid.Name = "ctmsGrid";
      resources.ApplyResources(this.ctmsGrid, "ctmsGrid");
      this.ctmsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.ctmsGrid_Opening);
      // 
      // tsmiNew
      // 
      this.tsmiNew.Name = "tsmiNew";
      resources.ApplyResources(this.tsmiNew, "tsmiNew");
      this.tsmiNew.Click += new System.EventHandler(this.tsmiNew_Click);
      // 
      // tsmiDetails
      // 
      this.tsmiDetails.Name = "tsmiDetails";
      resources.ApplyResources(this.tsmiDetails, "tsmiDetails");
      this.tsmiDetails.Click += new System.EventHandler(this.tsmiDetails_Click);
      // 
      // scMain
      // 
      resources.ApplyResources(this.scMain, "scMain");
      this.scMain.Name = "scMain";
      // 
      // scMain.Panel1
      // 
      this.scMain.Panel1.Controls.Add(this.panel3);
      // 
      // scMain.Panel2
      // 
      this.scMain.Panel2.Controls.Add(this.timeAccountList1);
      this.scMain.Panel2.Controls.Add(this.timeAccountsPerMonthMatrix2);
      // 
      // panel3
      // 
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Controls.Add(this.ultraExpandableGroupBox5);
      this.panel3.Controls.Add(this.panel4);
      this.panel3.Controls.Add(this.panel2);
      this.panel3.Controls.Add(this.ultraExpandableGroupBox3);
      this.panel3.Controls.Add(this.panel1);
      this.panel3.Controls.Add(this.ultraExpandableGroupBox4);
      this.panel3.Name = "panel3";
      // 
      // ultraExpandableGroupBox5
      // 
      this.ultraExpandableGroupBox5.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
      appearance1.BackColor = System.Drawing.SystemColors.Window;
      appearance1.BorderColor = System.Drawing.SystemColors.ControlDark;
      this.ultraExpandableGroupBox5.ContentAreaAppearance = appearance1;
      this.ultraExpandableGroupBox5.Controls.Add(this.ultraExpandableGroupBoxPanel5);
      resources.ApplyResources(this.ultraExpandableGroupBox5, "ultraExpandableGroupBox5");
      this.ultraExpandableGroupBox5.ExpandedSize = new System.Drawing.Size(171, 233);
      this.ultraExpandableGroupBox5.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
      appearance2.BackColor = System.Drawing.SystemColors.Control;
      appearance2.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
      appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance2.BorderColor = System.Drawing.SystemColors.ControlDark;
      appearance2.Cursor = System.Windows.Forms.Cursors.Arrow;
      appearance2.FontData.Name = resources.GetString("resource.Name");
      appearance2.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
      resources.ApplyResources(appearance2, "appearance2");
      this.ultraExpandableGroupBox5.HeaderAppearance = appearance2;
      this.ultraExpandableGroupBox5.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
      this.ultraExpandableGroupBox5.MinimumSize = new System.Drawing.Size(0, 200);
      this.ultraExpandableGroupBox5.Name = "ultraExpandableGroupBox5";
      this.ultraExpandableGroupBox5.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
      this.ultraExpandableGroupBox5.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
      // 
      // ultraExpandableGroupBoxPanel5
      // 
      this.ultraExpandableGroupBoxPanel5.Controls.Add(this.tsCtrlSelectPersDepartment1);
      resources.ApplyResources(this.ultraExpandableGroupBoxPanel5, "ultraExpandableGroupBoxPanel5");
      this.ultraExpandableGroupBoxPanel5.Name = "ultraExpandableGroupBoxPanel5";
      // 
      // tsCtrlSelectPersDepartment1
      // 
      this.tsCtrlSelectPersDepartment1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.tsCtrlSelectPersDepartment1, "tsCtrlSelectPersDepartment1");
      this.tsCtrlSelectPersDepartment1.Name = "tsCtrlSelectPersDepartment1";
      this.tsCtrlSelectPersDepartment1.ContractsChanged += new Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment.contractsChanged(this.tsCtrlSelectPersDepartment1_ContractsChanged);
      // 
      // panel4
      // 
      resources.ApplyResources(this.panel4, "panel4");
      this.panel4.Name = "panel4";
      // 
      // panel2
      // 
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // ultraExpandableGroupBox3
      // 
      this.ultraExpandableGroupBox3.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
      appearance3.BackColor = System.Drawing.SystemColors.Window;
      appearance3.BorderColor = System.Drawing.SystemColors.ControlDark;
      this.ultraExpandableGroupBox3.ContentAreaAppearance = appearance3;
      this.ultraExpandableGroupBox3.Controls.Add(this.ultraExpandableGroupBoxPanel3);
      resources.ApplyResources(this.ultraExpandableGroupBox3, "ultraExpandableGroupBox3");
      this.ultraExpandableGroupBox3.ExpandedSize = new System.Drawing.Size(189, 346);
      this.ultraExpandableGroupBox3.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
      appearance4.BackColor = System.Drawing.SystemColors.Control;
      appearance4.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
      appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance4.BorderColor = System.Drawing.SystemColors.ControlDark;
      appearance4.Cursor = System.Windows.Forms.Cursors.Arrow;
      appearance4.FontData.Name = resources.GetString("resource.Name1");
      appearance4.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints1")));
      resources.ApplyResources(appearance4, "appearance4");
      this.ultraExpandableGroupBox3.HeaderAppearance = appearance4;
      this.ultraExpandableGroupBox3.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
      this.ultraExpandableGroupBox3.Name = "ultraExpandableGroupBox3";
      this.ultraExpandableGroupBox3.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
      this.ultraExpandableGroupBox3.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
      // 
      // ultraExpandableGroupBoxPanel3
      // 
      this.ultraExpandableGroupBoxPanel3.Controls.Add(this.lstZeitkto);
      resources.ApplyResources(this.ultraExpandableGroupBoxPanel3, "ultraExpandableGroupBoxPanel3");
      this.ultraExpandableGroupBoxPanel3.Name = "ultraExpandableGroupBoxPanel3";
      // 
      // lstZeitkto
      // 
      this.lstZeitkto.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.lstZeitkto, "lstZeitkto");
      this.lstZeitkto.FormattingEnabled = true;
      this.lstZeitkto.Name = "lstZeitkto";
      this.lstZeitkto.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.lstZeitkto.SelectedValueChanged += new System.EventHandler(this.lstZeitkto_SelectedValueChanged);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // ultraExpandableGroupBox4
      // 
      this.ultraExpandableGroupBox4.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
      appearance5.BackColor = System.Drawing.SystemColors.Window;
      appearance5.BorderColor = System.Drawing.SystemColors.ControlDark;
      this.ultraExpandableGroupBox4.ContentAreaAppearance = appearance5;
      this.ultraExpandableGroupBox4.Controls.Add(this.ultraExpandableGroupBoxPanel4);
      resources.ApplyResources(this.ultraExpandableGroupBox4, "ultraExpandableGroupBox4");
      this.ultraExpandableGroupBox4.ExpandedSize = new System.Drawing.Size(171, 145);
      this.ultraExpandableGroupBox4.ExpansionIndicator = Infragistics.Win.Misc.GroupBoxExpansionIndicator.None;
      appearance6.BackColor = System.Drawing.SystemColors.Control;
      appearance6.BackColor2 = System.Drawing.SystemColors.ControlLightLight;
      appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
      appearance6.BorderColor = System.Drawing.SystemColors.ControlDark;
      appearance6.Cursor = System.Windows.Forms.Cursors.Arrow;
      appearance6.FontData.Name = resources.GetString("resource.Name2");
      appearance6.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints2")));
      resources.ApplyResources(appearance6, "appearance6");
      this.ultraExpandableGroupBox4.HeaderAppearance = appearance6;
      this.ultraExpandableGroupBox4.HeaderClickAction = Infragistics.Win.Misc.GroupBoxHeaderClickAction.ToggleExpansion;
      this.ultraExpandableGroupBox4.Name = "ultraExpandableGroupBox4";
      this.ultraExpandableGroupBox4.UseHotTracking = Infragistics.Win.DefaultableBoolean.True;
      this.ultraExpandableGroupBox4.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
      // 
      // ultraExpandableGroupBoxPanel4
      // 
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.cboAccountType);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label3);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.kwMonthPicker2);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.kwMonthPicker1);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label1);
      this.ultraExpandableGroupBoxPanel4.Controls.Add(this.label2);
      resources.ApplyResources(this.ultraExpandableGroupBoxPanel4, "ultraExpandableGroupBoxPanel4");
      this.ultraExpandableGroupBoxPanel4.Name = "ultraExpandableGroupBoxPanel4";
      // 
      // cboAccountType
      // 
      resources.ApplyResources(this.cboAccountType, "cboAccountType");
      this.cboAccountType.Name = "cboAccountType";
      this.cboAccountType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboAccountType.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboAccountType.Properties.Buttons1"))), resources.GetString("cboAccountType.Properties.Buttons2"), ((int)(resources.GetObject("cboAccountType.Properties.Buttons3"))), ((bool)(resources.GetObject("cboAccountType.Properties.Buttons4"))), ((bool)(resources.GetObject("cboAccountType.Properties.Buttons5"))), ((bool)(resources.GetObject("cboAccountType.Properties.Buttons6"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboAccountType.Properties.Buttons7"))), ((System.Drawing.Image)(resources.GetObject("cboAccountType.Properties.Buttons8"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cboAccountType.Properties.Buttons9"), resources.GetObject("cboAccountType.Properties.Buttons10"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboAccountType.Properties.Buttons11"))), ((bool)(resources.GetObject("cboAccountType.Properties.Buttons12"))))});
      this.cboAccountType.Properties.NullText = resources.GetString("cboAccountType.Properties.NullText");
      this.cboAccountType.Properties.ShowHeader = false;
      this.cboAccountType.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboAccountType_ButtonPressed);
      this.cboAccountType.EditValueChanged += new System.EventHandler(this.cboAccountType_EditValueChanged);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.Name = "label3";
      // 
      // kwMonthPicker2
      // 
      this.kwMonthPicker2.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.kwMonthPicker2, "kwMonthPicker2");
      this.kwMonthPicker2.Name = "kwMonthPicker2";
      this.kwMonthPicker2.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Month;
      this.kwMonthPicker2.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
      this.kwMonthPicker2.ValueChanged += new System.EventHandler(this.kwMonthPicker2_ValueChanged);
      // 
      // kwMonthPicker1
      // 
      this.kwMonthPicker1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.kwMonthPicker1, "kwMonthPicker1");
      this.kwMonthPicker1.Name = "kwMonthPicker1";
      this.kwMonthPicker1.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Month;
      this.kwMonthPicker1.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
      this.kwMonthPicker1.ValueChanged += new System.EventHandler(this.kwMonthPicker1_ValueChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Name = "label2";
      // 
      // timeAccountList1
      // 
      this.timeAccountList1.ContextMenuStrip = this.ctmsGrid;
      resources.ApplyResources(this.timeAccountList1, "timeAccountList1");
      this.timeAccountList1.IsGroupt = true;
      this.timeAccountList1.Name = "timeAccountList1";
      this.timeAccountList1.TimeAccountManager = null;
      // 
      // timeAccountsPerMonthMatrix2
      // 
      this.timeAccountsPerMonthMatrix2.ContextMenuStrip = this.ctmsGrid;
      resources.ApplyResources(this.timeAccountsPerMonthMatrix2, "timeAccountsPerMonthMatrix2");
      this.timeAccountsPerMonthMatrix2.Name = "timeAccountsPerMonthMatrix2";
      this.timeAccountsPerMonthMatrix2.TimeAccountManager = null;
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiMnuNew,
            this.tsbPrint,
            this.toolStripSeparator1,
            this.tsmiTableView,
            this.tsmiListView,
            this.toolStripSeparator2,
            this.tsmiView});
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.Name = "toolStrip1";
      // 
      // tsmiMnuNew
      // 
      this.tsmiMnuNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.tsmiMnuNew, "tsmiMnuNew");
      this.tsmiMnuNew.Name = "tsmiMnuNew";
      this.tsmiMnuNew.Click += new System.EventHandler(this.tsmiNew_Click);
      // 
      // tsbPrint
      // 
      resources.ApplyResources(this.tsbPrint, "tsbPrint");
      this.tsbPrint.Name = "tsbPrint";
      this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // tsmiTableView
      // 
      this.tsmiTableView.Checked = true;
      this.tsmiTableView.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsmiTableView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.tsmiTableView, "tsmiTableView");
      this.tsmiTableView.Name = "tsmiTableView";
      this.tsmiTableView.Click += new System.EventHandler(this.tsmiTableView_Click);
      // 
      // tsmiListView
      // 
      this.tsmiListView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.tsmiListView, "tsmiListView");
      this.tsmiListView.Name = "tsmiListView";
      this.tsmiListView.Click += new System.EventHandler(this.tsmiListView_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // tsmiView
      // 
      this.tsmiView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGroup});
      resources.ApplyResources(this.tsmiView, "tsmiView");
      this.tsmiView.Name = "tsmiView";
      // 
      // tsmiGroup
      // 
      this.tsmiGroup.Checked = true;
      this.tsmiGroup.CheckOnClick = true;
      this.tsmiGroup.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsmiGroup.Name = "tsmiGroup";
      resources.ApplyResources(this.tsmiGroup, "tsmiGroup");
      this.tsmiGroup.Click += new System.EventHandler(this.tsmiGroup_Click);
      // 
      // ultraExpandableGroupBox1
      // 
      resources.ApplyResources(this.ultraExpandableGroupBox1, "ultraExpandableGroupBox1");
      this.ultraExpandableGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.HeaderDoubleSolid;
      appearance7.BackColor = System.Drawing.SystemColors.Window;
      appearance7.BorderColor = System.Drawing.SystemColors.ControlDark;
      this.ultraExpandableGroupBox1.ContentAreaAppearance = appearance7;
      this.ultraExpandableGroupBox1.Controls.Add(this.ultraExpandableGroupBoxPanel1);
      this.ultraExpandableGroupBox1.ExpandedSize = new System.Drawing.Size(200, 185);
      this.ultraExpandableGroupBox1.Name = "ultraExpandableGroupBox1";
      // 
      // ultraExpandableGroupBoxPanel1
      // 
      resources.ApplyResources(this.ultraExpandableGroupBoxPanel1, "ultraExpandableGroupBoxPanel1");
      this.ultraExpandableGroupBoxPanel1.Name = "ultraExpandableGroupBoxPanel1";
      // 
      // frmZeitkontenMonat
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.scMain);
      this.Name = "frmZeitkontenMonat";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmZeitkontenMonat_HelpRequested);
      this.ctmsGrid.ResumeLayout(false);
      this.scMain.Panel1.ResumeLayout(false);
      this.scMain.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
      this.scMain.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox5)).EndInit();
      this.ultraExpandableGroupBox5.ResumeLayout(false);
      this.ultraExpandableGroupBoxPanel5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox3)).EndInit();
      this.ultraExpandableGroupBox3.ResumeLayout(false);
      this.ultraExpandableGroupBoxPanel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox4)).EndInit();
      this.ultraExpandableGroupBox4.ResumeLayout(false);
      this.ultraExpandableGroupBoxPanel4.ResumeLayout(false);
      this.ultraExpandableGroupBoxPanel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cboAccountType.Properties)).EndInit();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ultraExpandableGroupBox1)).EndInit();
      this.ultraExpandableGroupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.SplitContainer scMain;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton tsbPrint;
    private System.Windows.Forms.ToolStripDropDownButton tsmiView;
    private System.Windows.Forms.ToolStripMenuItem tsmiGroup;
    private System.Windows.Forms.ContextMenuStrip ctmsGrid;
    private System.Windows.Forms.ToolStripMenuItem tsmiNew;
    private System.Windows.Forms.ToolStripMenuItem tsmiDetails;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton tsmiTableView;
    private System.Windows.Forms.ToolStripButton tsmiListView;
    private TimeAccountList timeAccountList1;
    private TimeAccountsPerMonthMatrix timeAccountsPerMonthMatrix2;
    private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox1;
    private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel1;
    private System.Windows.Forms.Panel panel3;
    private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox5;
    private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel5;
    private Jalbeno.Perso.EinsatzPlan.tsCtrlSelectPersDepartment tsCtrlSelectPersDepartment1;
    private System.Windows.Forms.Panel panel2;
    private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox3;
    private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel3;
    private System.Windows.Forms.ListBox lstZeitkto;
    private System.Windows.Forms.Panel panel1;
    private Infragistics.Win.Misc.UltraExpandableGroupBox ultraExpandableGroupBox4;
    private Infragistics.Win.Misc.UltraExpandableGroupBoxPanel ultraExpandableGroupBoxPanel4;
    private System.Windows.Forms.Label label3;
    private Jalbeno.Framework.Forms.KWMonthPicker kwMonthPicker2;
    private Jalbeno.Framework.Forms.KWMonthPicker kwMonthPicker1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.ToolStripButton tsmiMnuNew;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private DevExpress.XtraEditors.LookUpEdit cboAccountType;
  }
}
