namespace Jalbeno.Kontakt.Contracts
{
    partial class ContractTrackingView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractTrackingView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ddbtnEmail = new DevExpress.XtraEditors.DropDownButton();
            this.pmEmail = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbtnEmailPersons = new DevExpress.XtraBars.BarButtonItem();
            this.bbtnEmailPersonsAgencys = new DevExpress.XtraBars.BarButtonItem();
            this.bmEmail = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblProduction = new System.Windows.Forms.Label();
            this.cboProduction = new DevExpress.XtraEditors.LookUpEdit();
            this.cboDokementType = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.cboSeasons = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbDocumente = new System.Windows.Forms.GroupBox();
            this.cboDays = new Jalbeno.Framework.Forms.Popup.ComboBox();
            this.rbDealLine = new System.Windows.Forms.RadioButton();
            this.rbDoToCurrentUser = new System.Windows.Forms.RadioButton();
            this.rbDoTo = new System.Windows.Forms.RadioButton();
            this.rbTrackingInProcess = new System.Windows.Forms.RadioButton();
            this.rbNoTracking = new System.Windows.Forms.RadioButton();
            this.rbAll = new System.Windows.Forms.RadioButton();
            this.chkShowAll = new System.Windows.Forms.CheckBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.lblVertragsart = new System.Windows.Forms.Label();
            this.lblPerson = new System.Windows.Forms.Label();
            this.cboContractType = new DevExpress.XtraEditors.LookUpEdit();
            this.cboPerson = new DevExpress.XtraEditors.LookUpEdit();
            this.fgTracking = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.ctx = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnOpenDocument = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpenContract = new System.Windows.Forms.ToolStripMenuItem();
            this.btnShowNotes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEmailToPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEmailToPersonAndAgency = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pmEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDokementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSeasons.Properties)).BeginInit();
            this.gbDocumente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgTracking)).BeginInit();
            this.ctx.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.ddbtnEmail);
            this.splitContainer1.Panel1.Controls.Add(this.lblDay);
            this.splitContainer1.Panel1.Controls.Add(this.lblProduction);
            this.splitContainer1.Panel1.Controls.Add(this.cboProduction);
            this.splitContainer1.Panel1.Controls.Add(this.cboDokementType);
            this.splitContainer1.Panel1.Controls.Add(this.cboSeasons);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.gbDocumente);
            this.splitContainer1.Panel1.Controls.Add(this.chkShowAll);
            this.splitContainer1.Panel1.Controls.Add(this.btnLoad);
            this.splitContainer1.Panel1.Controls.Add(this.lblVertragsart);
            this.splitContainer1.Panel1.Controls.Add(this.lblPerson);
            this.splitContainer1.Panel1.Controls.Add(this.cboContractType);
            this.splitContainer1.Panel1.Controls.Add(this.cboPerson);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.fgTracking);
            // 
            // ddbtnEmail
            // 
            this.ddbtnEmail.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.ddbtnEmail.DropDownControl = this.pmEmail;
            resources.ApplyResources(this.ddbtnEmail, "ddbtnEmail");
            this.ddbtnEmail.Name = "ddbtnEmail";
            // 
            // pmEmail
            // 
            this.pmEmail.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnEmailPersons),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnEmailPersonsAgencys)});
            this.pmEmail.Manager = this.bmEmail;
            this.pmEmail.Name = "pmEmail";
            // 
            // bbtnEmailPersons
            // 
            resources.ApplyResources(this.bbtnEmailPersons, "bbtnEmailPersons");
            this.bbtnEmailPersons.Id = 0;
            this.bbtnEmailPersons.Name = "bbtnEmailPersons";
            this.bbtnEmailPersons.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbtnEmailPersons.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnItemEmail_ItemClick);
            // 
            // bbtnEmailPersonsAgencys
            // 
            resources.ApplyResources(this.bbtnEmailPersonsAgencys, "bbtnEmailPersonsAgencys");
            this.bbtnEmailPersonsAgencys.Id = 1;
            this.bbtnEmailPersonsAgencys.Name = "bbtnEmailPersonsAgencys";
            this.bbtnEmailPersonsAgencys.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            this.bbtnEmailPersonsAgencys.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnItemEmail_ItemClick);
            // 
            // bmEmail
            // 
            this.bmEmail.DockControls.Add(this.barDockControlTop);
            this.bmEmail.DockControls.Add(this.barDockControlBottom);
            this.bmEmail.DockControls.Add(this.barDockControlLeft);
            this.bmEmail.DockControls.Add(this.barDockControlRight);
            this.bmEmail.Form = this;
            this.bmEmail.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbtnEmailPersons,
            this.bbtnEmailPersonsAgencys});
            this.bmEmail.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // lblDay
            // 
            resources.ApplyResources(this.lblDay, "lblDay");
            this.lblDay.Name = "lblDay";
            // 
            // lblProduction
            // 
            resources.ApplyResources(this.lblProduction, "lblProduction");
            this.lblProduction.Name = "lblProduction";
            // 
            // cboProduction
            // 
            resources.ApplyResources(this.cboProduction, "cboProduction");
            this.cboProduction.Name = "cboProduction";
            this.cboProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboProduction.Properties.Buttons"))))});
            // 
            // cboDokementType
            // 
            resources.ApplyResources(this.cboDokementType, "cboDokementType");
            this.cboDokementType.Name = "cboDokementType";
            this.cboDokementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDokementType.Properties.Buttons"))))});
            // 
            // cboSeasons
            // 
            resources.ApplyResources(this.cboSeasons, "cboSeasons");
            this.cboSeasons.Name = "cboSeasons";
            this.cboSeasons.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSeasons.Properties.Buttons"))))});
            this.cboSeasons.EditValueChanged += new System.EventHandler(this.cboSeasons_EditValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gbDocumente
            // 
            this.gbDocumente.Controls.Add(this.cboDays);
            this.gbDocumente.Controls.Add(this.rbDealLine);
            this.gbDocumente.Controls.Add(this.rbDoToCurrentUser);
            this.gbDocumente.Controls.Add(this.rbDoTo);
            this.gbDocumente.Controls.Add(this.rbTrackingInProcess);
            this.gbDocumente.Controls.Add(this.rbNoTracking);
            this.gbDocumente.Controls.Add(this.rbAll);
            resources.ApplyResources(this.gbDocumente, "gbDocumente");
            this.gbDocumente.Name = "gbDocumente";
            this.gbDocumente.TabStop = false;
            // 
            // cboDays
            // 
            this.cboDays.FormattingEnabled = true;
            this.cboDays.Items.AddRange(new object[] {
            resources.GetString("cboDays.Items"),
            resources.GetString("cboDays.Items1"),
            resources.GetString("cboDays.Items2"),
            resources.GetString("cboDays.Items3")});
            resources.ApplyResources(this.cboDays, "cboDays");
            this.cboDays.Name = "cboDays";
            // 
            // rbDealLine
            // 
            resources.ApplyResources(this.rbDealLine, "rbDealLine");
            this.rbDealLine.Name = "rbDealLine";
            this.rbDealLine.UseVisualStyleBackColor = true;
            // 
            // rbDoToCurrentUser
            // 
            resources.ApplyResources(this.rbDoToCurrentUser, "rbDoToCurrentUser");
            this.rbDoToCurrentUser.Name = "rbDoToCurrentUser";
            this.rbDoToCurrentUser.UseVisualStyleBackColor = true;
            // 
            // rbDoTo
            // 
            resources.ApplyResources(this.rbDoTo, "rbDoTo");
            this.rbDoTo.Checked = true;
            this.rbDoTo.Name = "rbDoTo";
            this.rbDoTo.TabStop = true;
            this.rbDoTo.UseVisualStyleBackColor = true;
            // 
            // rbTrackingInProcess
            // 
            resources.ApplyResources(this.rbTrackingInProcess, "rbTrackingInProcess");
            this.rbTrackingInProcess.Name = "rbTrackingInProcess";
            this.rbTrackingInProcess.UseVisualStyleBackColor = true;
            // 
            // rbNoTracking
            // 
            resources.ApplyResources(this.rbNoTracking, "rbNoTracking");
            this.rbNoTracking.Name = "rbNoTracking";
            this.rbNoTracking.UseVisualStyleBackColor = true;
            // 
            // rbAll
            // 
            resources.ApplyResources(this.rbAll, "rbAll");
            this.rbAll.Name = "rbAll";
            this.rbAll.UseVisualStyleBackColor = true;
            // 
            // chkShowAll
            // 
            resources.ApplyResources(this.chkShowAll, "chkShowAll");
            this.chkShowAll.Name = "chkShowAll";
            this.chkShowAll.UseVisualStyleBackColor = true;
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // lblVertragsart
            // 
            resources.ApplyResources(this.lblVertragsart, "lblVertragsart");
            this.lblVertragsart.Name = "lblVertragsart";
            // 
            // lblPerson
            // 
            resources.ApplyResources(this.lblPerson, "lblPerson");
            this.lblPerson.Name = "lblPerson";
            // 
            // cboContractType
            // 
            resources.ApplyResources(this.cboContractType, "cboContractType");
            this.cboContractType.Name = "cboContractType";
            this.cboContractType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContractType.Properties.Buttons"))))});
            this.cboContractType.Enter += new System.EventHandler(this.cboContractType_Enter);
            // 
            // cboPerson
            // 
            resources.ApplyResources(this.cboPerson, "cboPerson");
            this.cboPerson.Name = "cboPerson";
            this.cboPerson.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPerson.Properties.Buttons"))))});
            this.cboPerson.Enter += new System.EventHandler(this.cboPerson_Enter);
            // 
            // fgTracking
            // 
            this.fgTracking.AllowFiltering = true;
            this.fgTracking.AutoGenerateColumns = false;
            resources.ApplyResources(this.fgTracking, "fgTracking");
            this.fgTracking.ContextMenuStrip = this.ctx;
            this.fgTracking.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.fgTracking.Name = "fgTracking";
            this.fgTracking.Rows.Count = 1;
            this.fgTracking.Rows.DefaultSize = 17;
            this.fgTracking.MouseEnterCell += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgTracking_MouseEnterCell);
            this.fgTracking.StartEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgTracking_StartEdit);
            this.fgTracking.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.fgTracking_AfterEdit);
            this.fgTracking.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(this.fgTracking_OwnerDrawCell);
            this.fgTracking.DoubleClick += new System.EventHandler(this.fgTracking_DoubleClick);
            this.fgTracking.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fgTrackingOnKeyDown);
            this.fgTracking.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fgTracking_MouseDown);
            // 
            // ctx
            // 
            this.ctx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOpenDocument,
            this.btnOpenContract,
            this.btnShowNotes,
            this.toolStripSeparator1,
            this.btnEmailToPerson,
            this.btnEmailToPersonAndAgency});
            this.ctx.Name = "contextMenuStrip1";
            resources.ApplyResources(this.ctx, "ctx");
            // 
            // btnOpenDocument
            // 
            this.btnOpenDocument.Name = "btnOpenDocument";
            resources.ApplyResources(this.btnOpenDocument, "btnOpenDocument");
            this.btnOpenDocument.Click += new System.EventHandler(this.btnOpenDocument_Click);
            // 
            // btnOpenContract
            // 
            this.btnOpenContract.Name = "btnOpenContract";
            resources.ApplyResources(this.btnOpenContract, "btnOpenContract");
            this.btnOpenContract.Click += new System.EventHandler(this.btnOpenContract_Click);
            // 
            // btnShowNotes
            // 
            this.btnShowNotes.Name = "btnShowNotes";
            resources.ApplyResources(this.btnShowNotes, "btnShowNotes");
            this.btnShowNotes.Click += new System.EventHandler(this.btnShowNotes_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnEmailToPerson
            // 
            this.btnEmailToPerson.Name = "btnEmailToPerson";
            resources.ApplyResources(this.btnEmailToPerson, "btnEmailToPerson");
            this.btnEmailToPerson.Click += new System.EventHandler(this.btnEmailTo_Click);
            // 
            // btnEmailToPersonAndAgency
            // 
            this.btnEmailToPersonAndAgency.Name = "btnEmailToPersonAndAgency";
            resources.ApplyResources(this.btnEmailToPersonAndAgency, "btnEmailToPersonAndAgency");
            this.btnEmailToPersonAndAgency.Click += new System.EventHandler(this.btnEmailTo_Click);
            // 
            // toolTip
            // 
            this.toolTip.IsBalloon = true;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // ContractTrackingView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ContractTrackingView";
            this.ViewName = "ContractTracking";
            this.Load += new System.EventHandler(this.ContractTrackingView_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pmEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDokementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSeasons.Properties)).EndInit();
            this.gbDocumente.ResumeLayout(false);
            this.gbDocumente.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fgTracking)).EndInit();
            this.ctx.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private C1.Win.C1FlexGrid.C1FlexGrid fgTracking;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblVertragsart;
        private System.Windows.Forms.Label lblPerson;
        private DevExpress.XtraEditors.LookUpEdit cboContractType;
        private DevExpress.XtraEditors.LookUpEdit cboPerson;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.CheckBox chkShowAll;
        private System.Windows.Forms.GroupBox gbDocumente;
        private System.Windows.Forms.RadioButton rbDoTo;
        private System.Windows.Forms.RadioButton rbTrackingInProcess;
        private System.Windows.Forms.RadioButton rbNoTracking;
        private System.Windows.Forms.RadioButton rbAll;
        private System.Windows.Forms.RadioButton rbDoToCurrentUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cboSeasons;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cboDokementType;
        private DevExpress.XtraEditors.LookUpEdit cboProduction;
        private System.Windows.Forms.Label lblProduction;
        private System.Windows.Forms.ContextMenuStrip ctx;
        private System.Windows.Forms.ToolStripMenuItem btnOpenDocument;
        private System.Windows.Forms.ToolStripMenuItem btnOpenContract;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem btnShowNotes;
        private System.Windows.Forms.Label lblDay;
        private Jalbeno.Framework.Forms.Popup.ComboBox cboDays;
        private System.Windows.Forms.RadioButton rbDealLine;
        private DevExpress.XtraEditors.DropDownButton ddbtnEmail;
        private DevExpress.XtraBars.PopupMenu pmEmail;
        private DevExpress.XtraBars.BarButtonItem bbtnEmailPersons;
        private DevExpress.XtraBars.BarButtonItem bbtnEmailPersonsAgencys;
        private DevExpress.XtraBars.BarManager bmEmail;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem btnEmailToPerson;
        private System.Windows.Forms.ToolStripMenuItem btnEmailToPersonAndAgency;
    }
}
