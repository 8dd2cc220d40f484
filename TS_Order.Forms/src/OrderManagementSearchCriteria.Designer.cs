namespace Jalbeno.Order.Forms
{
    partial class OrderManagementSearchCriteria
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderManagementSearchCriteria));
            this.scAdvancedSearch = new System.Windows.Forms.SplitContainer();
            this.chkShowDetailedSearch = new DevExpress.XtraEditors.CheckEdit();
            this.cboSearchCriterias = new DevExpress.XtraEditors.LookUpEdit();
            this.txtSearchText = new System.Windows.Forms.TextBox();
            this.lblserchtext = new System.Windows.Forms.Label();
            this.chkOnlyAccountancyPrinted = new System.Windows.Forms.CheckBox();
            this.lblPaymentStatus = new System.Windows.Forms.Label();
            this.cboPaymentStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDeliveryStatus = new System.Windows.Forms.Label();
            this.cboDeliveryStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCashFundNumber = new System.Windows.Forms.Label();
            this.txtCashFundNumber = new System.Windows.Forms.TextBox();
            this.cboTraveler = new DevExpress.XtraEditors.LookUpEdit();
            this.lblTraveler = new System.Windows.Forms.Label();
            this.chkSearchInPositions = new System.Windows.Forms.CheckBox();
            this.cboPeriods = new DevExpress.XtraEditors.LookUpEdit();
            this.extendedPeriodPicker1 = new Jalbeno.Core.Forms.ExtendedPeriodPicker();
            this.cboValidationStatus = new DevExpress.XtraEditors.LookUpEdit();
            this.lblValidationStatus = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.TextBox();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblCreator = new System.Windows.Forms.Label();
            this.lbllSupplier = new System.Windows.Forms.Label();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.cboCreator = new DevExpress.XtraEditors.LookUpEdit();
            this.cboSupplier = new DevExpress.XtraEditors.LookUpEdit();
            this.lblClearFilter = new System.Windows.Forms.LinkLabel();
            this.cboCostUnit = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCostUnit = new System.Windows.Forms.Label();
            this.cboBudgetType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBudgetType = new System.Windows.Forms.Label();
            this.cboCostType = new DevExpress.XtraEditors.LookUpEdit();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblCostType = new System.Windows.Forms.Label();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.cboCostCenter = new DevExpress.XtraEditors.LookUpEdit();
            this.searchTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scAdvancedSearch)).BeginInit();
            this.scAdvancedSearch.Panel1.SuspendLayout();
            this.scAdvancedSearch.Panel2.SuspendLayout();
            this.scAdvancedSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDetailedSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchCriterias.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPaymentStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDeliveryStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTraveler.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriods.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboValidationStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCreator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSupplier.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // scAdvancedSearch
            // 
            resources.ApplyResources(this.scAdvancedSearch, "scAdvancedSearch");
            this.scAdvancedSearch.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scAdvancedSearch.Name = "scAdvancedSearch";
            // 
            // scAdvancedSearch.Panel1
            // 
            this.scAdvancedSearch.Panel1.Controls.Add(this.chkShowDetailedSearch);
            this.scAdvancedSearch.Panel1.Controls.Add(this.cboSearchCriterias);
            this.scAdvancedSearch.Panel1.Controls.Add(this.txtSearchText);
            this.scAdvancedSearch.Panel1.Controls.Add(this.lblserchtext);
            // 
            // scAdvancedSearch.Panel2
            // 
            this.scAdvancedSearch.Panel2.Controls.Add(this.chkOnlyAccountancyPrinted);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblPaymentStatus);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboPaymentStatus);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblDeliveryStatus);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboDeliveryStatus);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblCashFundNumber);
            this.scAdvancedSearch.Panel2.Controls.Add(this.txtCashFundNumber);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboTraveler);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblTraveler);
            this.scAdvancedSearch.Panel2.Controls.Add(this.chkSearchInPositions);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboPeriods);
            this.scAdvancedSearch.Panel2.Controls.Add(this.extendedPeriodPicker1);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboValidationStatus);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblValidationStatus);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblPeriod);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblOrderNo);
            this.scAdvancedSearch.Panel2.Controls.Add(this.txtOrderNo);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblSubject);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblCreator);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lbllSupplier);
            this.scAdvancedSearch.Panel2.Controls.Add(this.txtSubject);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboCreator);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboSupplier);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblClearFilter);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboCostUnit);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblCostUnit);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboBudgetType);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblBudgetType);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboCostType);
            this.scAdvancedSearch.Panel2.Controls.Add(this.btnOk);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblCostType);
            this.scAdvancedSearch.Panel2.Controls.Add(this.lblCostCenter);
            this.scAdvancedSearch.Panel2.Controls.Add(this.cboCostCenter);
            // 
            // chkShowDetailedSearch
            // 
            resources.ApplyResources(this.chkShowDetailedSearch, "chkShowDetailedSearch");
            this.chkShowDetailedSearch.Name = "chkShowDetailedSearch";
            this.chkShowDetailedSearch.Properties.AllowFocused = false;
            this.chkShowDetailedSearch.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("chkShowDetailedSearch.Properties.Appearance.Font")));
            this.chkShowDetailedSearch.Properties.Appearance.Options.UseFont = true;
            this.chkShowDetailedSearch.Properties.AutoWidth = true;
            this.chkShowDetailedSearch.Properties.Caption = resources.GetString("chkShowDetailedSearch.Properties.Caption");
            this.chkShowDetailedSearch.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.chkShowDetailedSearch.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("chkShowDetailedSearch.Properties.GlyphAlignment")));
            this.chkShowDetailedSearch.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.chkShowDetailedSearch.Properties.PictureChecked = ((System.Drawing.Image)(resources.GetObject("chkShowDetailedSearch.Properties.PictureChecked")));
            this.chkShowDetailedSearch.Properties.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("chkShowDetailedSearch.Properties.PictureUnchecked")));
            this.chkShowDetailedSearch.CheckedChanged += new System.EventHandler(this.chkShowDetailedSearch_CheckedChanged);
            // 
            // cboSearchCriterias
            // 
            resources.ApplyResources(this.cboSearchCriterias, "cboSearchCriterias");
            this.cboSearchCriterias.Name = "cboSearchCriterias";
            this.cboSearchCriterias.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSearchCriterias.Properties.Buttons"))))});
            this.cboSearchCriterias.EditValueChanged += new System.EventHandler(this.cboSearchCriterias_EditValueChanged);
            // 
            // txtSearchText
            // 
            resources.ApplyResources(this.txtSearchText, "txtSearchText");
            this.txtSearchText.Name = "txtSearchText";
            this.txtSearchText.TextChanged += new System.EventHandler(this.txtSearchText_TextChanged);
            // 
            // lblserchtext
            // 
            resources.ApplyResources(this.lblserchtext, "lblserchtext");
            this.lblserchtext.Name = "lblserchtext";
            // 
            // chkOnlyAccountancyPrinted
            // 
            resources.ApplyResources(this.chkOnlyAccountancyPrinted, "chkOnlyAccountancyPrinted");
            this.chkOnlyAccountancyPrinted.Checked = true;
            this.chkOnlyAccountancyPrinted.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkOnlyAccountancyPrinted.Name = "chkOnlyAccountancyPrinted";
            this.chkOnlyAccountancyPrinted.ThreeState = true;
            this.chkOnlyAccountancyPrinted.UseVisualStyleBackColor = true;
            // 
            // lblPaymentStatus
            // 
            resources.ApplyResources(this.lblPaymentStatus, "lblPaymentStatus");
            this.lblPaymentStatus.Name = "lblPaymentStatus";
            // 
            // cboPaymentStatus
            // 
            resources.ApplyResources(this.cboPaymentStatus, "cboPaymentStatus");
            this.cboPaymentStatus.Name = "cboPaymentStatus";
            this.cboPaymentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPaymentStatus.Properties.Buttons"))))});
            this.cboPaymentStatus.Properties.NullText = resources.GetString("cboPaymentStatus.Properties.NullText");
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
            this.cboDeliveryStatus.Properties.NullText = resources.GetString("cboDeliveryStatus.Properties.NullText");
            // 
            // lblCashFundNumber
            // 
            resources.ApplyResources(this.lblCashFundNumber, "lblCashFundNumber");
            this.lblCashFundNumber.Name = "lblCashFundNumber";
            // 
            // txtCashFundNumber
            // 
            resources.ApplyResources(this.txtCashFundNumber, "txtCashFundNumber");
            this.txtCashFundNumber.Name = "txtCashFundNumber";
            // 
            // cboTraveler
            // 
            resources.ApplyResources(this.cboTraveler, "cboTraveler");
            this.cboTraveler.Name = "cboTraveler";
            this.cboTraveler.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTraveler.Properties.Buttons"))))});
            this.cboTraveler.Properties.NullText = resources.GetString("cboTraveler.Properties.NullText");
            // 
            // lblTraveler
            // 
            resources.ApplyResources(this.lblTraveler, "lblTraveler");
            this.lblTraveler.Name = "lblTraveler";
            // 
            // chkSearchInPositions
            // 
            resources.ApplyResources(this.chkSearchInPositions, "chkSearchInPositions");
            this.chkSearchInPositions.Name = "chkSearchInPositions";
            this.chkSearchInPositions.UseVisualStyleBackColor = true;
            // 
            // cboPeriods
            // 
            resources.ApplyResources(this.cboPeriods, "cboPeriods");
            this.cboPeriods.Name = "cboPeriods";
            this.cboPeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPeriods.Properties.Buttons"))))});
            this.cboPeriods.Properties.NullText = resources.GetString("cboPeriods.Properties.NullText");
            this.cboPeriods.EditValueChanged += new System.EventHandler(this.cboPeriods_EditValueChanged);
            // 
            // extendedPeriodPicker1
            // 
            this.extendedPeriodPicker1.AllowNullValue = true;
            resources.ApplyResources(this.extendedPeriodPicker1, "extendedPeriodPicker1");
            this.extendedPeriodPicker1.Name = "extendedPeriodPicker1";
            this.extendedPeriodPicker1.ShowMonthItems = false;
            this.extendedPeriodPicker1.ShowSeasonItems = false;
            this.extendedPeriodPicker1.ShowWeekItems = false;
            this.extendedPeriodPicker1.PeriodChanged += new System.EventHandler(this.extendedSeasonPeriodPicker1_PeriodChanged);
            // 
            // cboValidationStatus
            // 
            resources.ApplyResources(this.cboValidationStatus, "cboValidationStatus");
            this.cboValidationStatus.Name = "cboValidationStatus";
            this.cboValidationStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboValidationStatus.Properties.Buttons"))))});
            this.cboValidationStatus.Properties.NullText = resources.GetString("cboValidationStatus.Properties.NullText");
            // 
            // lblValidationStatus
            // 
            resources.ApplyResources(this.lblValidationStatus, "lblValidationStatus");
            this.lblValidationStatus.Name = "lblValidationStatus";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // lblOrderNo
            // 
            resources.ApplyResources(this.lblOrderNo, "lblOrderNo");
            this.lblOrderNo.Name = "lblOrderNo";
            // 
            // txtOrderNo
            // 
            resources.ApplyResources(this.txtOrderNo, "txtOrderNo");
            this.txtOrderNo.Name = "txtOrderNo";
            // 
            // lblSubject
            // 
            resources.ApplyResources(this.lblSubject, "lblSubject");
            this.lblSubject.Name = "lblSubject";
            // 
            // lblCreator
            // 
            resources.ApplyResources(this.lblCreator, "lblCreator");
            this.lblCreator.Name = "lblCreator";
            // 
            // lbllSupplier
            // 
            resources.ApplyResources(this.lbllSupplier, "lbllSupplier");
            this.lbllSupplier.Name = "lbllSupplier";
            // 
            // txtSubject
            // 
            resources.ApplyResources(this.txtSubject, "txtSubject");
            this.txtSubject.Name = "txtSubject";
            // 
            // cboCreator
            // 
            resources.ApplyResources(this.cboCreator, "cboCreator");
            this.cboCreator.Name = "cboCreator";
            this.cboCreator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCreator.Properties.Buttons"))))});
            this.cboCreator.Properties.NullText = resources.GetString("cboCreator.Properties.NullText");
            // 
            // cboSupplier
            // 
            resources.ApplyResources(this.cboSupplier, "cboSupplier");
            this.cboSupplier.Name = "cboSupplier";
            this.cboSupplier.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSupplier.Properties.Buttons"))))});
            this.cboSupplier.Properties.NullText = resources.GetString("cboSupplier.Properties.NullText");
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
            // cboBudgetType
            // 
            resources.ApplyResources(this.cboBudgetType, "cboBudgetType");
            this.cboBudgetType.Name = "cboBudgetType";
            this.cboBudgetType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetType.Properties.Buttons"))))});
            this.cboBudgetType.Properties.NullText = resources.GetString("cboBudgetType.Properties.NullText");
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
            // cboCostCenter
            // 
            resources.ApplyResources(this.cboCostCenter, "cboCostCenter");
            this.cboCostCenter.Name = "cboCostCenter";
            this.cboCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostCenter.Properties.Buttons"))))});
            this.cboCostCenter.Properties.NullText = resources.GetString("cboCostCenter.Properties.NullText");
            // 
            // searchTimer
            // 
            this.searchTimer.Interval = 500;
            this.searchTimer.Tick += new System.EventHandler(this.searchTimer_Tick);
            // 
            // OrderManagementSearchCriteria
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scAdvancedSearch);
            this.Name = "OrderManagementSearchCriteria";
            this.scAdvancedSearch.Panel1.ResumeLayout(false);
            this.scAdvancedSearch.Panel1.PerformLayout();
            this.scAdvancedSearch.Panel2.ResumeLayout(false);
            this.scAdvancedSearch.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scAdvancedSearch)).EndInit();
            this.scAdvancedSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowDetailedSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearchCriterias.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPaymentStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboDeliveryStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTraveler.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPeriods.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboValidationStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCreator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSupplier.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer scAdvancedSearch;
        private System.Windows.Forms.TextBox txtSearchText;
        private System.Windows.Forms.Label lblserchtext;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblCreator;
        private System.Windows.Forms.Label lbllSupplier;
        private System.Windows.Forms.TextBox txtSubject;
        private DevExpress.XtraEditors.LookUpEdit cboCreator;
        private DevExpress.XtraEditors.LookUpEdit cboSupplier;
        private System.Windows.Forms.LinkLabel lblClearFilter;
        private DevExpress.XtraEditors.LookUpEdit cboCostUnit;
        private System.Windows.Forms.Label lblCostUnit;
        private DevExpress.XtraEditors.LookUpEdit cboBudgetType;
        private System.Windows.Forms.Label lblBudgetType;
        private DevExpress.XtraEditors.LookUpEdit cboCostType;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblCostType;
        private System.Windows.Forms.Label lblCostCenter;
        private DevExpress.XtraEditors.LookUpEdit cboCostCenter;
        private System.Windows.Forms.Timer searchTimer;
        private DevExpress.XtraEditors.LookUpEdit cboValidationStatus;
        private System.Windows.Forms.Label lblValidationStatus;
        private DevExpress.XtraEditors.LookUpEdit cboPeriods;
        private Jalbeno.Core.Forms.ExtendedPeriodPicker extendedPeriodPicker1;
        private System.Windows.Forms.CheckBox chkSearchInPositions;
        private DevExpress.XtraEditors.LookUpEdit cboSearchCriterias;
        private DevExpress.XtraEditors.LookUpEdit cboTraveler;
        private System.Windows.Forms.Label lblTraveler;
        private DevExpress.XtraEditors.CheckEdit chkShowDetailedSearch;
        private System.Windows.Forms.Label lblCashFundNumber;
        private System.Windows.Forms.TextBox txtCashFundNumber;
        private System.Windows.Forms.Label lblPaymentStatus;
        private DevExpress.XtraEditors.LookUpEdit cboPaymentStatus;
        private System.Windows.Forms.Label lblDeliveryStatus;
        private DevExpress.XtraEditors.LookUpEdit cboDeliveryStatus;
        private System.Windows.Forms.CheckBox chkOnlyAccountancyPrinted;
    }
}
