namespace Jalbeno.Budget.Forms
{
    partial class BudgetManagementView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BudgetManagementView));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.cboBudgetPeriod = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.lblClearFilter = new System.Windows.Forms.LinkLabel();
            this.cboCostUnit = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCostUnit = new System.Windows.Forms.Label();
            this.chkWithInactive = new System.Windows.Forms.CheckBox();
            this.cboBudgetType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBudgetType = new System.Windows.Forms.Label();
            this.cboCostType = new DevExpress.XtraEditors.LookUpEdit();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblCostType = new System.Windows.Forms.Label();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.cboCostCenter = new DevExpress.XtraEditors.LookUpEdit();
            this.spBudgetListOrderList = new System.Windows.Forms.SplitContainer();
            this.budgetPage1 = new Jalbeno.Dispo.Forms.BudgetListPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.ctrlVertragsListe1 = new Jalbeno.Kontakt.Vertraege.ctrlVertragsListe();
            this.fgVertraege = new Jalbeno.Framework.Forms.FlexGridEx(this.components);
            this.orderListPage1 = new Jalbeno.Order.Forms.OrderListPages();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spBudgetListOrderList)).BeginInit();
            this.spBudgetListOrderList.Panel1.SuspendLayout();
            this.spBudgetListOrderList.Panel2.SuspendLayout();
            this.spBudgetListOrderList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.ctrlVertragsListe1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgVertraege)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.pnlSearch);
            this.splitContainer1.Panel2.Controls.Add(this.spBudgetListOrderList);
            // 
            // pnlSearch
            // 
            this.pnlSearch.Controls.Add(this.cboBudgetPeriod);
            this.pnlSearch.Controls.Add(this.lblClearFilter);
            this.pnlSearch.Controls.Add(this.cboCostUnit);
            this.pnlSearch.Controls.Add(this.lblCostUnit);
            this.pnlSearch.Controls.Add(this.chkWithInactive);
            this.pnlSearch.Controls.Add(this.cboBudgetType);
            this.pnlSearch.Controls.Add(this.lblBudgetType);
            this.pnlSearch.Controls.Add(this.cboCostType);
            this.pnlSearch.Controls.Add(this.btnOk);
            this.pnlSearch.Controls.Add(this.lblCostType);
            this.pnlSearch.Controls.Add(this.lblCostCenter);
            this.pnlSearch.Controls.Add(this.lblPeriod);
            this.pnlSearch.Controls.Add(this.cboCostCenter);
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Name = "pnlSearch";
            // 
            // cboBudgetPeriod
            // 
            resources.ApplyResources(this.cboBudgetPeriod, "cboBudgetPeriod");
            this.cboBudgetPeriod.Name = "cboBudgetPeriod";
            this.cboBudgetPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetPeriod.Properties.Buttons"))))});
            this.cboBudgetPeriod.EditValueChanged += new System.EventHandler(this.cboBudgetPeriod_EditValueChanged);
            // 
            // lblClearFilter
            // 
            resources.ApplyResources(this.lblClearFilter, "lblClearFilter");
            this.lblClearFilter.Name = "lblClearFilter";
            this.lblClearFilter.TabStop = true;
            this.lblClearFilter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblClearFilter_LinkClicked);
            // 
            // cboCostUnit
            // 
            resources.ApplyResources(this.cboCostUnit, "cboCostUnit");
            this.cboCostUnit.Name = "cboCostUnit";
            this.cboCostUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostUnit.Properties.Buttons"))))});
            this.cboCostUnit.Properties.NullText = resources.GetString("cboCostUnit.Properties.NullText");
            this.cboCostUnit.Enter += new System.EventHandler(this.cboCostUnit_Enter);
            // 
            // lblCostUnit
            // 
            resources.ApplyResources(this.lblCostUnit, "lblCostUnit");
            this.lblCostUnit.Name = "lblCostUnit";
            // 
            // chkWithInactive
            // 
            resources.ApplyResources(this.chkWithInactive, "chkWithInactive");
            this.chkWithInactive.Name = "chkWithInactive";
            this.chkWithInactive.UseVisualStyleBackColor = true;
            // 
            // cboBudgetType
            // 
            resources.ApplyResources(this.cboBudgetType, "cboBudgetType");
            this.cboBudgetType.Name = "cboBudgetType";
            this.cboBudgetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetType.Properties.Buttons"))))});
            // 
            // lblBudgetType
            // 
            resources.ApplyResources(this.lblBudgetType, "lblBudgetType");
            this.lblBudgetType.Name = "lblBudgetType";
            // 
            // cboCostType
            // 
            resources.ApplyResources(this.cboCostType, "cboCostType");
            this.cboCostType.Name = "cboCostType";
            this.cboCostType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostType.Properties.Buttons"))))});
            this.cboCostType.Properties.NullText = resources.GetString("cboCostType.Properties.NullText");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblCostType
            // 
            resources.ApplyResources(this.lblCostType, "lblCostType");
            this.lblCostType.Name = "lblCostType";
            // 
            // lblCostCenter
            // 
            resources.ApplyResources(this.lblCostCenter, "lblCostCenter");
            this.lblCostCenter.Name = "lblCostCenter";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // cboCostCenter
            // 
            resources.ApplyResources(this.cboCostCenter, "cboCostCenter");
            this.cboCostCenter.Name = "cboCostCenter";
            this.cboCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostCenter.Properties.Buttons"))))});
            this.cboCostCenter.Properties.NullText = resources.GetString("cboCostCenter.Properties.NullText");
            // 
            // spBudgetListOrderList
            // 
            resources.ApplyResources(this.spBudgetListOrderList, "spBudgetListOrderList");
            this.spBudgetListOrderList.Name = "spBudgetListOrderList";
            this.spBudgetListOrderList.Panel1.Controls.Add(this.budgetPage1);
            this.spBudgetListOrderList.Panel2.Controls.Add(this.splitContainerControl1);
            this.spBudgetListOrderList.Panel2.Controls.Add(this.splitter1);
            // 
            // budgetPage1
            // 
            resources.ApplyResources(this.budgetPage1, "budgetPage1");
            this.budgetPage1.Name = "budgetPage1";
            this.budgetPage1.SelectedBudgetRowChanged += new System.EventHandler(this.budgetPage1_SelectedBudgetRowChanged);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // splitContainerControl1
            // 
            resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.orderListPage1);
            resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            this.splitContainerControl1.Panel2.Controls.Add(this.ctrlVertragsListe1);
            resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            this.splitContainerControl1.SplitterPosition = 394;
            // 
            // ctrlVertragsListe1
            // 
            this.ctrlVertragsListe1.Caption = "Vertragsliste";
            this.ctrlVertragsListe1.Controls.Add(this.fgVertraege);
            resources.ApplyResources(this.ctrlVertragsListe1, "ctrlVertragsListe1");
            this.ctrlVertragsListe1.Name = "ctrlVertragsListe1";
            this.ctrlVertragsListe1.ShowErrors = false;
            this.ctrlVertragsListe1.Vertraege = null;
            // 
            // fgVertraege
            // 
            this.fgVertraege.AllowEditing = false;
            resources.ApplyResources(this.fgVertraege, "fgVertraege");
            this.fgVertraege.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.None;
            this.fgVertraege.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.fgVertraege.Name = "fgVertraege";
            this.fgVertraege.ParentGrid = null;
            this.fgVertraege.Rows.Count = 1;
            this.fgVertraege.Rows.DefaultSize = 19;
            this.fgVertraege.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            this.fgVertraege.StyleInfo = resources.GetString("fgVertraege.StyleInfo");
            this.fgVertraege.UpdateAllSelected = false;
            this.fgVertraege.UseExtendedMultiSelection = true;
            // 
            // orderListPage1
            // 
            resources.ApplyResources(this.orderListPage1, "orderListPage1");
            this.orderListPage1.Name = "orderListPage1";
            // 
            // BudgetManagementView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "BudgetManagementView";
            this.ViewClosing += new System.ComponentModel.CancelEventHandler(this.BudgetManagementView_ViewClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.pnlSearch.ResumeLayout(false);
            this.pnlSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).EndInit();
            this.spBudgetListOrderList.Panel1.ResumeLayout(false);
            this.spBudgetListOrderList.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spBudgetListOrderList)).EndInit();
            this.spBudgetListOrderList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ctrlVertragsListe1.ResumeLayout(false);
            this.ctrlVertragsListe1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fgVertraege)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Label lblCostType;
        private System.Windows.Forms.Label lblCostCenter;
        private System.Windows.Forms.Label lblPeriod;
        private DevExpress.XtraEditors.LookUpEdit cboCostCenter;
        private System.Windows.Forms.Button btnOk;
        private Jalbeno.Dispo.Forms.BudgetListPage budgetPage1;
        private DevExpress.XtraEditors.LookUpEdit cboCostType;
        private DevExpress.XtraEditors.LookUpEdit cboBudgetType;
        private System.Windows.Forms.Label lblBudgetType;
        private System.Windows.Forms.CheckBox chkWithInactive;
        private DevExpress.XtraEditors.LookUpEdit cboCostUnit;
        private System.Windows.Forms.Label lblCostUnit;
        private System.Windows.Forms.LinkLabel lblClearFilter;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cboBudgetPeriod;
        private System.Windows.Forms.SplitContainer spBudgetListOrderList;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Jalbeno.Order.Forms.OrderListPages orderListPage1;
        private Jalbeno.Kontakt.Vertraege.ctrlVertragsListe ctrlVertragsListe1;
        private Jalbeno.Framework.Forms.FlexGridEx fgVertraege;
        private System.Windows.Forms.Splitter splitter1;
    }
}
