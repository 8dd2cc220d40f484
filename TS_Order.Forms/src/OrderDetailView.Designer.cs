namespace Jalbeno.Order.Forms
{
    partial class OrderDetailView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderDetailView));
            this.txtOrderNumber = new System.Windows.Forms.TextBox();
            this.lblBudget = new System.Windows.Forms.Label();
            this.lblOrderNumber = new System.Windows.Forms.Label();
            this.lblOrderDate = new System.Windows.Forms.Label();
            this.lblOrderApprovalStatus = new System.Windows.Forms.Label();
            this.lblDeliveryStatus = new System.Windows.Forms.Label();
            this.cboDeliveryStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.cboOrderApprovalStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblInternalNote = new System.Windows.Forms.Label();
            this.txtInternalNote = new System.Windows.Forms.TextBox();
            this.tsHeader = new System.Windows.Forms.ToolStrip();
            this.btnSaveAndClose = new System.Windows.Forms.ToolStripButton();
            this.tslblId = new System.Windows.Forms.ToolStripLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ctsddbUserCreated = new Jalbeno.Core.Forms.ContactToolStripDropDownButton();
            this.toolStripSeparatorEx1 = new Jalbeno.Framework.Forms.Controls.ToolStripSeparatorEx();
            this.ctsddbUserModified = new Jalbeno.Core.Forms.ContactToolStripDropDownButton();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.cboCurrency = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCurrencyRate = new System.Windows.Forms.Label();
            this.txtCurrencyRate = new System.Windows.Forms.TextBox();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
            this.errorProviderEx = new Jalbeno.Framework.Forms.ErrorProviderEx(this.components);
            this.lblAccounting = new System.Windows.Forms.Label();
            this.txtAccounting = new DevExpress.XtraEditors.ButtonEdit();
            this.txtBudget = new DevExpress.XtraEditors.ButtonEdit();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tcPages = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tpAttachments = new System.Windows.Forms.TabPage();
            this.txtCallOfTender = new System.Windows.Forms.TextBox();
            this.lblCallOfTender = new System.Windows.Forms.Label();
            this.chkInvoiceFollows = new System.Windows.Forms.CheckBox();
            this.chkConsistent = new System.Windows.Forms.CheckBox();
            this.cboPaymentStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPaymentStatus = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.tpHistory = new System.Windows.Forms.TabPage();
            this.historyPage = new Jalbeno.Order.Forms.DetailPages.HistoryPage();
            ((System.ComponentModel.ISupportInitialize)(this.cboDeliveryStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrderApprovalStatus.Properties)).BeginInit();
            this.tsHeader.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderEx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccounting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBudget.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tcPages.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboPaymentStatus.Properties)).BeginInit();
            this.tpHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtOrderNumber
            // 
            resources.ApplyResources(this.txtOrderNumber, "txtOrderNumber");
            this.txtOrderNumber.Name = "txtOrderNumber";
            // 
            // lblBudget
            // 
            resources.ApplyResources(this.lblBudget, "lblBudget");
            this.lblBudget.Name = "lblBudget";
            // 
            // lblOrderNumber
            // 
            resources.ApplyResources(this.lblOrderNumber, "lblOrderNumber");
            this.lblOrderNumber.Name = "lblOrderNumber";
            // 
            // lblOrderDate
            // 
            resources.ApplyResources(this.lblOrderDate, "lblOrderDate");
            this.lblOrderDate.Name = "lblOrderDate";
            // 
            // lblOrderApprovalStatus
            // 
            resources.ApplyResources(this.lblOrderApprovalStatus, "lblOrderApprovalStatus");
            this.lblOrderApprovalStatus.Name = "lblOrderApprovalStatus";
            // 
            // lblDeliveryStatus
            // 
            resources.ApplyResources(this.lblDeliveryStatus, "lblDeliveryStatus");
            this.lblDeliveryStatus.Name = "lblDeliveryStatus";
            // 
            // cboDeliveryStatus
            // 
            resources.ApplyResources(this.cboDeliveryStatus, "cboDeliveryStatus");
            this.cboDeliveryStatus.Name = "cboDeliveryStatus";
            this.cboDeliveryStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboDeliveryStatus.Properties.Buttons"))))});
            // 
            // cboOrderApprovalStatus
            // 
            resources.ApplyResources(this.cboOrderApprovalStatus, "cboOrderApprovalStatus");
            this.cboOrderApprovalStatus.Name = "cboOrderApprovalStatus";
            this.cboOrderApprovalStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboOrderApprovalStatus.Properties.Buttons"))))});
            // 
            // lblInternalNote
            // 
            resources.ApplyResources(this.lblInternalNote, "lblInternalNote");
            this.lblInternalNote.Name = "lblInternalNote";
            // 
            // txtInternalNote
            // 
            resources.ApplyResources(this.txtInternalNote, "txtInternalNote");
            this.txtInternalNote.Name = "txtInternalNote";
            // 
            // tsHeader
            // 
            resources.ApplyResources(this.tsHeader, "tsHeader");
            this.tsHeader.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsHeader.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveAndClose,
            this.tslblId});
            this.tsHeader.Name = "tsHeader";
            // 
            // btnSaveAndClose
            // 
            resources.ApplyResources(this.btnSaveAndClose, "btnSaveAndClose");
            this.btnSaveAndClose.Name = "btnSaveAndClose";
            this.btnSaveAndClose.Click += new System.EventHandler(this.btnSaveAndClose_Click);
            // 
            // tslblId
            // 
            this.tslblId.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslblId.Name = "tslblId";
            resources.ApplyResources(this.tslblId, "tslblId");
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctsddbUserCreated,
            this.toolStripSeparatorEx1,
            this.ctsddbUserModified});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // ctsddbUserCreated
            // 
            this.ctsddbUserCreated.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.ctsddbUserCreated, "ctsddbUserCreated");
            this.ctsddbUserCreated.Name = "ctsddbUserCreated";
            // 
            // toolStripSeparatorEx1
            // 
            this.toolStripSeparatorEx1.Name = "toolStripSeparatorEx1";
            resources.ApplyResources(this.toolStripSeparatorEx1, "toolStripSeparatorEx1");
            // 
            // ctsddbUserModified
            // 
            this.ctsddbUserModified.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.ctsddbUserModified, "ctsddbUserModified");
            this.ctsddbUserModified.Name = "ctsddbUserModified";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // cboCurrency
            // 
            resources.ApplyResources(this.cboCurrency, "cboCurrency");
            this.cboCurrency.Name = "cboCurrency";
            this.cboCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCurrency.Properties.Buttons"))))});
            // 
            // lblCurrencyRate
            // 
            resources.ApplyResources(this.lblCurrencyRate, "lblCurrencyRate");
            this.lblCurrencyRate.Name = "lblCurrencyRate";
            // 
            // txtCurrencyRate
            // 
            resources.ApplyResources(this.txtCurrencyRate, "txtCurrencyRate");
            this.txtCurrencyRate.Name = "txtCurrencyRate";
            // 
            // dtpOrderDate
            // 
            resources.ApplyResources(this.dtpOrderDate, "dtpOrderDate");
            this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpOrderDate.Name = "dtpOrderDate";
            // 
            // errorProviderEx
            // 
            this.errorProviderEx.ContainerControl = this;
            // 
            // lblAccounting
            // 
            resources.ApplyResources(this.lblAccounting, "lblAccounting");
            this.lblAccounting.Name = "lblAccounting";
            // 
            // txtAccounting
            // 
            resources.ApplyResources(this.txtAccounting, "txtAccounting");
            this.txtAccounting.Name = "txtAccounting";
            this.txtAccounting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAccounting.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtAccounting_ButtonClick);
            // 
            // txtBudget
            // 
            resources.ApplyResources(this.txtBudget, "txtBudget");
            this.txtBudget.Name = "txtBudget";
            this.txtBudget.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBudget.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtAccounting_ButtonClick);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tcPages);
            this.splitContainer1.Panel1.Controls.Add(this.txtCallOfTender);
            this.splitContainer1.Panel1.Controls.Add(this.lblCallOfTender);
            this.splitContainer1.Panel1.Controls.Add(this.txtBudget);
            this.splitContainer1.Panel1.Controls.Add(this.lblOrderDate);
            this.splitContainer1.Panel1.Controls.Add(this.dtpOrderDate);
            this.splitContainer1.Panel1.Controls.Add(this.txtAccounting);
            this.splitContainer1.Panel1.Controls.Add(this.txtOrderNumber);
            this.splitContainer1.Panel1.Controls.Add(this.lblOrderNumber);
            this.splitContainer1.Panel1.Controls.Add(this.lblBudget);
            this.splitContainer1.Panel1.Controls.Add(this.lblAccounting);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.chkInvoiceFollows);
            this.splitContainer1.Panel2.Controls.Add(this.chkConsistent);
            this.splitContainer1.Panel2.Controls.Add(this.cboPaymentStatus);
            this.splitContainer1.Panel2.Controls.Add(this.lblPaymentStatus);
            this.splitContainer1.Panel2.Controls.Add(this.cboDeliveryStatus);
            this.splitContainer1.Panel2.Controls.Add(this.txtNote);
            this.splitContainer1.Panel2.Controls.Add(this.lblOrderApprovalStatus);
            this.splitContainer1.Panel2.Controls.Add(this.lblNote);
            this.splitContainer1.Panel2.Controls.Add(this.txtInternalNote);
            this.splitContainer1.Panel2.Controls.Add(this.cboOrderApprovalStatus);
            this.splitContainer1.Panel2.Controls.Add(this.lblInternalNote);
            this.splitContainer1.Panel2.Controls.Add(this.lblDeliveryStatus);
            this.splitContainer1.Panel2.Controls.Add(this.txtCurrencyRate);
            this.splitContainer1.Panel2.Controls.Add(this.lblCurrency);
            this.splitContainer1.Panel2.Controls.Add(this.lblCurrencyRate);
            this.splitContainer1.Panel2.Controls.Add(this.cboCurrency);
            // 
            // tcPages
            // 
            resources.ApplyResources(this.tcPages, "tcPages");
            this.tcPages.Controls.Add(this.tabPage1);
            this.tcPages.Controls.Add(this.tpAttachments);
            this.tcPages.Controls.Add(this.tpHistory);
            this.tcPages.Name = "tcPages";
            this.tcPages.SelectedIndex = 0;
            this.tcPages.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tpAttachments
            // 
            resources.ApplyResources(this.tpAttachments, "tpAttachments");
            this.tpAttachments.Name = "tpAttachments";
            this.tpAttachments.UseVisualStyleBackColor = true;
            // 
            // txtCallOfTender
            // 
            resources.ApplyResources(this.txtCallOfTender, "txtCallOfTender");
            this.txtCallOfTender.Name = "txtCallOfTender";
            // 
            // lblCallOfTender
            // 
            resources.ApplyResources(this.lblCallOfTender, "lblCallOfTender");
            this.lblCallOfTender.Name = "lblCallOfTender";
            // 
            // chkInvoiceFollows
            // 
            resources.ApplyResources(this.chkInvoiceFollows, "chkInvoiceFollows");
            this.chkInvoiceFollows.Name = "chkInvoiceFollows";
            this.chkInvoiceFollows.UseVisualStyleBackColor = true;
            // 
            // chkConsistent
            // 
            resources.ApplyResources(this.chkConsistent, "chkConsistent");
            this.chkConsistent.Name = "chkConsistent";
            this.chkConsistent.UseVisualStyleBackColor = true;
            // 
            // cboPaymentStatus
            // 
            resources.ApplyResources(this.cboPaymentStatus, "cboPaymentStatus");
            this.cboPaymentStatus.Name = "cboPaymentStatus";
            this.cboPaymentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPaymentStatus.Properties.Buttons"))))});
            // 
            // lblPaymentStatus
            // 
            resources.ApplyResources(this.lblPaymentStatus, "lblPaymentStatus");
            this.lblPaymentStatus.Name = "lblPaymentStatus";
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // tpHistory
            // 
            this.tpHistory.Controls.Add(this.historyPage);
            resources.ApplyResources(this.tpHistory, "tpHistory");
            this.tpHistory.Name = "tpHistory";
            this.tpHistory.UseVisualStyleBackColor = true;
            // 
            // historyPage
            // 
            resources.ApplyResources(this.historyPage, "historyPage");
            this.historyPage.Name = "historyPage";
            // 
            // OrderDetailView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tsHeader);
            this.Controls.Add(this.toolStrip1);
            this.Name = "OrderDetailView";
            ((System.ComponentModel.ISupportInitialize)(this.cboDeliveryStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboOrderApprovalStatus.Properties)).EndInit();
            this.tsHeader.ResumeLayout(false);
            this.tsHeader.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderEx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccounting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBudget.Properties)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tcPages.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboPaymentStatus.Properties)).EndInit();
            this.tpHistory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtOrderNumber;
        private System.Windows.Forms.Label lblBudget;
        private System.Windows.Forms.Label lblOrderNumber;
        private System.Windows.Forms.Label lblOrderDate;
        private System.Windows.Forms.Label lblOrderApprovalStatus;
        private System.Windows.Forms.Label lblDeliveryStatus;
        private DevExpress.XtraEditors.LookUpEdit cboDeliveryStatus;
        private DevExpress.XtraEditors.LookUpEdit cboOrderApprovalStatus;
        private System.Windows.Forms.Label lblInternalNote;
        private System.Windows.Forms.TextBox txtInternalNote;
        private System.Windows.Forms.ToolStrip tsHeader;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Label lblCurrency;
        private DevExpress.XtraEditors.LookUpEdit cboCurrency;
        private System.Windows.Forms.Label lblCurrencyRate;
        private System.Windows.Forms.TextBox txtCurrencyRate;
        private System.Windows.Forms.BindingSource bs;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.ToolStripButton btnSaveAndClose;
        private Jalbeno.Framework.Forms.ErrorProviderEx errorProviderEx;
        private System.Windows.Forms.Label lblAccounting;
        private DevExpress.XtraEditors.ButtonEdit txtBudget;
        private DevExpress.XtraEditors.ButtonEdit txtAccounting;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel1;
        private Jalbeno.Core.Forms.ContactToolStripDropDownButton ctsddbUserCreated;
        private Jalbeno.Framework.Forms.Controls.ToolStripSeparatorEx toolStripSeparatorEx1;
        private Jalbeno.Core.Forms.ContactToolStripDropDownButton ctsddbUserModified;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox txtCallOfTender;
        private System.Windows.Forms.Label lblCallOfTender;
        private System.Windows.Forms.ToolStripLabel tslblId;
        private DevExpress.XtraEditors.LookUpEdit cboPaymentStatus;
        private System.Windows.Forms.Label lblPaymentStatus;
        private System.Windows.Forms.CheckBox chkConsistent;
        private System.Windows.Forms.TabControl tcPages;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tpAttachments;
        private System.Windows.Forms.CheckBox chkInvoiceFollows;
        private System.Windows.Forms.TabPage tpHistory;
        private Jalbeno.Order.Forms.DetailPages.HistoryPage historyPage;
    }
}
