namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrl_PersDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_PersDetail));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grp_Detail1 = new System.Windows.Forms.GroupBox();
            this.dtpDayOfDeath = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.lblDayOfDeath = new System.Windows.Forms.Label();
            this.txtUst = new System.Windows.Forms.TextBox();
            this.txtHealthInsuranceNo = new System.Windows.Forms.TextBox();
            this.cboHealthInsuranceType = new System.Windows.Forms.ComboBox();
            this.txtHealthFund = new System.Windows.Forms.TextBox();
            this.cboHealthInsurance = new DevExpress.XtraEditors.LookUpEdit();
            this.txtStageNo = new System.Windows.Forms.TextBox();
            this.txtTaxNo = new System.Windows.Forms.TextBox();
            this.txtTaxOffice = new System.Windows.Forms.TextBox();
            this.cboTaxOffice = new DevExpress.XtraEditors.LookUpEdit();
            this.txtSocialInsuranceNo = new System.Windows.Forms.TextBox();
            this.dtpIdentityCardValidTo = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpIdentityCardIssuedOn = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.txtIdentityCardIssuedIn = new System.Windows.Forms.TextBox();
            this.txtIdentityCardNo = new System.Windows.Forms.TextBox();
            this.txtCivilLastName = new System.Windows.Forms.TextBox();
            this.txtMiddleNames = new System.Windows.Forms.TextBox();
            this.txtPassNr = new System.Windows.Forms.TextBox();
            this.dtpBirthday = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.txtPassportDateOfExpire = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpPassportDateOfIssue = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.txtPassportOffice = new System.Windows.Forms.TextBox();
            this.txtPassportPlaceOfIssue = new System.Windows.Forms.TextBox();
            this.cboFamilyState = new System.Windows.Forms.ComboBox();
            this.txtCivilFirstName = new System.Windows.Forms.TextBox();
            this.txtNationality = new System.Windows.Forms.TextBox();
            this.txtPlaceOfBirth = new System.Windows.Forms.TextBox();
            this.lblCivilLastName = new System.Windows.Forms.Label();
            this.lblMiddleNames = new System.Windows.Forms.Label();
            this.lblHealthInsuranceType = new System.Windows.Forms.Label();
            this.lblHealthInsuranceNo = new System.Windows.Forms.Label();
            this.lblHealthInsurance = new System.Windows.Forms.Label();
            this.lblTaxOffice = new System.Windows.Forms.Label();
            this.labelWithDivider2 = new System.Windows.Forms.LabelWithDivider();
            this.lblIdentityCardDatas = new System.Windows.Forms.LabelWithDivider();
            this.lblIdentityCardNo = new System.Windows.Forms.Label();
            this.lblIdentityCardValidTo = new System.Windows.Forms.Label();
            this.lblIdentityCardIssuedOn = new System.Windows.Forms.Label();
            this.lblIdentityCardIssuedIn = new System.Windows.Forms.Label();
            this.lblPassNr = new System.Windows.Forms.Label();
            this.labelWithDivider1 = new System.Windows.Forms.LabelWithDivider();
            this.lblPassportDateOfExpire = new System.Windows.Forms.Label();
            this.lblPassportDateOfIssue = new System.Windows.Forms.Label();
            this.lblPassportPlaceOfIssue = new System.Windows.Forms.Label();
            this.lblPassportOffice = new System.Windows.Forms.Label();
            this.lblStageNo = new System.Windows.Forms.Label();
            this.lblFamilyStatus = new System.Windows.Forms.Label();
            this.lblCivilFirstName = new System.Windows.Forms.Label();
            this.lblUst = new System.Windows.Forms.Label();
            this.lblTaxNo = new System.Windows.Forms.Label();
            this.lblSocialInsuranceNo = new System.Windows.Forms.Label();
            this.lblNationality = new System.Windows.Forms.Label();
            this.lblPlaceOfBirth = new System.Windows.Forms.Label();
            this.lblDateOfBirth = new System.Windows.Forms.Label();
            this.grp_Detail2 = new System.Windows.Forms.GroupBox();
            this.txtManagementDomain = new System.Windows.Forms.TextBox();
            this.cboCostCenter = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.txtPersNr = new System.Windows.Forms.TextBox();
            this.lblManagmentDomain = new System.Windows.Forms.Label();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.lblPersNr = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlBankAccount = new System.Windows.Forms.Panel();
            this.lblPLZ = new System.Windows.Forms.Label();
            this.lblBlz = new System.Windows.Forms.Label();
            this.txtAccountHolder = new System.Windows.Forms.TextBox();
            this.lblBancAccount = new System.Windows.Forms.Label();
            this.cboBankSort = new System.Windows.Forms.ComboBox();
            this.txtBankName = new System.Windows.Forms.TextBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtBankCode = new System.Windows.Forms.TextBox();
            this.lblIBAN = new System.Windows.Forms.Label();
            this.txtIban = new System.Windows.Forms.TextBox();
            this.lblSWIFTBIC = new System.Windows.Forms.Label();
            this.txtAccountNumber = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtSWIFTNumber = new System.Windows.Forms.TextBox();
            this.lblAccountholder = new System.Windows.Forms.Label();
            this.lblKtnr = new System.Windows.Forms.Label();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.lblBankname = new System.Windows.Forms.Label();
            this.cboCountryCode = new Jalbeno.Framework.Forms.MultiColumnComboBox();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbBankNew = new System.Windows.Forms.ToolStripButton();
            this.tsBankDelete = new System.Windows.Forms.ToolStripButton();
            this.lstBank = new System.Windows.Forms.ListBox();
            this.bsBank = new System.Windows.Forms.BindingSource();
            this.gbVisaData = new System.Windows.Forms.GroupBox();
            this.ctrlPersDataCategoryData1 = new ctrlPersDataCategoryData();
            this.bsDetails = new System.Windows.Forms.BindingSource();
            this.bsEmployeeData = new System.Windows.Forms.BindingSource();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsSaveItem = new System.Windows.Forms.ToolStripButton();
            this.tsUndoItem = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grp_Detail1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboHealthInsurance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTaxOffice.Properties)).BeginInit();
            this.grp_Detail2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlBankAccount.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsBank)).BeginInit();
            this.gbVisaData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEmployeeData)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grp_Detail1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.grp_Detail2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.gbVisaData);
            // 
            // grp_Detail1
            // 
            this.grp_Detail1.Controls.Add(this.dtpDayOfDeath);
            this.grp_Detail1.Controls.Add(this.lblDayOfDeath);
            this.grp_Detail1.Controls.Add(this.txtUst);
            this.grp_Detail1.Controls.Add(this.txtHealthInsuranceNo);
            this.grp_Detail1.Controls.Add(this.cboHealthInsuranceType);
            this.grp_Detail1.Controls.Add(this.txtHealthFund);
            this.grp_Detail1.Controls.Add(this.cboHealthInsurance);
            this.grp_Detail1.Controls.Add(this.txtStageNo);
            this.grp_Detail1.Controls.Add(this.txtTaxNo);
            this.grp_Detail1.Controls.Add(this.txtTaxOffice);
            this.grp_Detail1.Controls.Add(this.cboTaxOffice);
            this.grp_Detail1.Controls.Add(this.txtSocialInsuranceNo);
            this.grp_Detail1.Controls.Add(this.dtpIdentityCardValidTo);
            this.grp_Detail1.Controls.Add(this.dtpIdentityCardIssuedOn);
            this.grp_Detail1.Controls.Add(this.txtIdentityCardIssuedIn);
            this.grp_Detail1.Controls.Add(this.txtIdentityCardNo);
            this.grp_Detail1.Controls.Add(this.txtCivilLastName);
            this.grp_Detail1.Controls.Add(this.txtMiddleNames);
            this.grp_Detail1.Controls.Add(this.txtPassNr);
            this.grp_Detail1.Controls.Add(this.dtpBirthday);
            this.grp_Detail1.Controls.Add(this.txtPassportDateOfExpire);
            this.grp_Detail1.Controls.Add(this.dtpPassportDateOfIssue);
            this.grp_Detail1.Controls.Add(this.txtPassportOffice);
            this.grp_Detail1.Controls.Add(this.txtPassportPlaceOfIssue);
            this.grp_Detail1.Controls.Add(this.cboFamilyState);
            this.grp_Detail1.Controls.Add(this.txtCivilFirstName);
            this.grp_Detail1.Controls.Add(this.txtNationality);
            this.grp_Detail1.Controls.Add(this.txtPlaceOfBirth);
            this.grp_Detail1.Controls.Add(this.lblCivilLastName);
            this.grp_Detail1.Controls.Add(this.lblMiddleNames);
            this.grp_Detail1.Controls.Add(this.lblHealthInsuranceType);
            this.grp_Detail1.Controls.Add(this.lblHealthInsuranceNo);
            this.grp_Detail1.Controls.Add(this.lblHealthInsurance);
            this.grp_Detail1.Controls.Add(this.lblTaxOffice);
            this.grp_Detail1.Controls.Add(this.labelWithDivider2);
            this.grp_Detail1.Controls.Add(this.lblIdentityCardDatas);
            this.grp_Detail1.Controls.Add(this.lblIdentityCardNo);
            this.grp_Detail1.Controls.Add(this.lblIdentityCardValidTo);
            this.grp_Detail1.Controls.Add(this.lblIdentityCardIssuedOn);
            this.grp_Detail1.Controls.Add(this.lblIdentityCardIssuedIn);
            this.grp_Detail1.Controls.Add(this.lblPassNr);
            this.grp_Detail1.Controls.Add(this.labelWithDivider1);
            this.grp_Detail1.Controls.Add(this.lblPassportDateOfExpire);
            this.grp_Detail1.Controls.Add(this.lblPassportDateOfIssue);
            this.grp_Detail1.Controls.Add(this.lblPassportPlaceOfIssue);
            this.grp_Detail1.Controls.Add(this.lblPassportOffice);
            this.grp_Detail1.Controls.Add(this.lblStageNo);
            this.grp_Detail1.Controls.Add(this.lblFamilyStatus);
            this.grp_Detail1.Controls.Add(this.lblCivilFirstName);
            this.grp_Detail1.Controls.Add(this.lblUst);
            this.grp_Detail1.Controls.Add(this.lblTaxNo);
            this.grp_Detail1.Controls.Add(this.lblSocialInsuranceNo);
            this.grp_Detail1.Controls.Add(this.lblNationality);
            this.grp_Detail1.Controls.Add(this.lblPlaceOfBirth);
            this.grp_Detail1.Controls.Add(this.lblDateOfBirth);
            resources.ApplyResources(this.grp_Detail1, "grp_Detail1");
            this.grp_Detail1.Name = "grp_Detail1";
            this.grp_Detail1.TabStop = false;
            // 
            // dtpDayOfDeath
            // 
            this.dtpDayOfDeath.AllowNullValue = true;
            resources.ApplyResources(this.dtpDayOfDeath, "dtpDayOfDeath");
            this.dtpDayOfDeath.Name = "dtpDayOfDeath";
            this.dtpDayOfDeath.Value = null;
            // 
            // lblDayOfDeath
            // 
            resources.ApplyResources(this.lblDayOfDeath, "lblDayOfDeath");
            this.lblDayOfDeath.Name = "lblDayOfDeath";
            // 
            // txtUst
            // 
            resources.ApplyResources(this.txtUst, "txtUst");
            this.txtUst.Name = "txtUst";
            // 
            // txtHealthInsuranceNo
            // 
            resources.ApplyResources(this.txtHealthInsuranceNo, "txtHealthInsuranceNo");
            this.txtHealthInsuranceNo.Name = "txtHealthInsuranceNo";
            // 
            // cboHealthInsuranceType
            // 
            this.cboHealthInsuranceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHealthInsuranceType.FormattingEnabled = true;
            resources.ApplyResources(this.cboHealthInsuranceType, "cboHealthInsuranceType");
            this.cboHealthInsuranceType.Name = "cboHealthInsuranceType";
            // 
            // txtHealthFund
            // 
            resources.ApplyResources(this.txtHealthFund, "txtHealthFund");
            this.txtHealthFund.Name = "txtHealthFund";
            // 
            // cboHealthInsurance
            // 
            resources.ApplyResources(this.cboHealthInsurance, "cboHealthInsurance");
            this.cboHealthInsurance.Name = "cboHealthInsurance";
            this.cboHealthInsurance.Properties.ActionButtonIndex = 1;
            this.cboHealthInsurance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboHealthInsurance.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboHealthInsurance.Properties.Buttons1"))))});
            this.cboHealthInsurance.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cboHealthInsurance.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboHealthInsurance_Properties_ButtonClick);
            this.cboHealthInsurance.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.cboHealthInsurance_ProcessNewValue);
            // 
            // txtStageNo
            // 
            resources.ApplyResources(this.txtStageNo, "txtStageNo");
            this.txtStageNo.Name = "txtStageNo";
            // 
            // txtTaxNo
            // 
            resources.ApplyResources(this.txtTaxNo, "txtTaxNo");
            this.txtTaxNo.Name = "txtTaxNo";
            // 
            // txtTaxOffice
            // 
            resources.ApplyResources(this.txtTaxOffice, "txtTaxOffice");
            this.txtTaxOffice.Name = "txtTaxOffice";
            // 
            // cboTaxOffice
            // 
            resources.ApplyResources(this.cboTaxOffice, "cboTaxOffice");
            this.cboTaxOffice.Name = "cboTaxOffice";
            this.cboTaxOffice.Properties.ActionButtonIndex = 1;
            this.cboTaxOffice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTaxOffice.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTaxOffice.Properties.Buttons1"))))});
            this.cboTaxOffice.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.cboTaxOffice.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cboTaxOffice_Properties_ButtonClick);
            this.cboTaxOffice.ProcessNewValue += new DevExpress.XtraEditors.Controls.ProcessNewValueEventHandler(this.cboTaxOffice_ProcessNewValue);
            this.cboTaxOffice.EditValueChanged += new System.EventHandler(this.cboTaxOffice_EditValueChanged);
            // 
            // txtSocialInsuranceNo
            // 
            resources.ApplyResources(this.txtSocialInsuranceNo, "txtSocialInsuranceNo");
            this.txtSocialInsuranceNo.Name = "txtSocialInsuranceNo";
            // 
            // dtpIdentityCardValidTo
            // 
            this.dtpIdentityCardValidTo.AllowNullValue = true;
            resources.ApplyResources(this.dtpIdentityCardValidTo, "dtpIdentityCardValidTo");
            this.dtpIdentityCardValidTo.Name = "dtpIdentityCardValidTo";
            this.dtpIdentityCardValidTo.Value = null;
            // 
            // dtpIdentityCardIssuedOn
            // 
            this.dtpIdentityCardIssuedOn.AllowNullValue = true;
            resources.ApplyResources(this.dtpIdentityCardIssuedOn, "dtpIdentityCardIssuedOn");
            this.dtpIdentityCardIssuedOn.Name = "dtpIdentityCardIssuedOn";
            this.dtpIdentityCardIssuedOn.Value = null;
            // 
            // txtIdentityCardIssuedIn
            // 
            resources.ApplyResources(this.txtIdentityCardIssuedIn, "txtIdentityCardIssuedIn");
            this.txtIdentityCardIssuedIn.Name = "txtIdentityCardIssuedIn";
            // 
            // txtIdentityCardNo
            // 
            resources.ApplyResources(this.txtIdentityCardNo, "txtIdentityCardNo");
            this.txtIdentityCardNo.Name = "txtIdentityCardNo";
            // 
            // txtCivilLastName
            // 
            resources.ApplyResources(this.txtCivilLastName, "txtCivilLastName");
            this.txtCivilLastName.Name = "txtCivilLastName";
            // 
            // txtMiddleNames
            // 
            resources.ApplyResources(this.txtMiddleNames, "txtMiddleNames");
            this.txtMiddleNames.Name = "txtMiddleNames";
            // 
            // txtPassNr
            // 
            resources.ApplyResources(this.txtPassNr, "txtPassNr");
            this.txtPassNr.Name = "txtPassNr";
            // 
            // dtpBirthday
            // 
            this.dtpBirthday.AllowNullValue = true;
            resources.ApplyResources(this.dtpBirthday, "dtpBirthday");
            this.dtpBirthday.Name = "dtpBirthday";
            this.dtpBirthday.Value = null;
            // 
            // txtPassportDateOfExpire
            // 
            this.txtPassportDateOfExpire.AllowNullValue = true;
            resources.ApplyResources(this.txtPassportDateOfExpire, "txtPassportDateOfExpire");
            this.txtPassportDateOfExpire.Name = "txtPassportDateOfExpire";
            this.txtPassportDateOfExpire.Value = null;
            // 
            // dtpPassportDateOfIssue
            // 
            this.dtpPassportDateOfIssue.AllowNullValue = true;
            resources.ApplyResources(this.dtpPassportDateOfIssue, "dtpPassportDateOfIssue");
            this.dtpPassportDateOfIssue.Name = "dtpPassportDateOfIssue";
            this.dtpPassportDateOfIssue.Value = null;
            // 
            // txtPassportOffice
            // 
            resources.ApplyResources(this.txtPassportOffice, "txtPassportOffice");
            this.txtPassportOffice.Name = "txtPassportOffice";
            // 
            // txtPassportPlaceOfIssue
            // 
            resources.ApplyResources(this.txtPassportPlaceOfIssue, "txtPassportPlaceOfIssue");
            this.txtPassportPlaceOfIssue.Name = "txtPassportPlaceOfIssue";
            // 
            // cboFamilyState
            // 
            this.cboFamilyState.FormattingEnabled = true;
            resources.ApplyResources(this.cboFamilyState, "cboFamilyState");
            this.cboFamilyState.Name = "cboFamilyState";
            // 
            // txtCivilFirstName
            // 
            resources.ApplyResources(this.txtCivilFirstName, "txtCivilFirstName");
            this.txtCivilFirstName.Name = "txtCivilFirstName";
            // 
            // txtNationality
            // 
            resources.ApplyResources(this.txtNationality, "txtNationality");
            this.txtNationality.Name = "txtNationality";
            // 
            // txtPlaceOfBirth
            // 
            resources.ApplyResources(this.txtPlaceOfBirth, "txtPlaceOfBirth");
            this.txtPlaceOfBirth.Name = "txtPlaceOfBirth";
            // 
            // lblCivilLastName
            // 
            resources.ApplyResources(this.lblCivilLastName, "lblCivilLastName");
            this.lblCivilLastName.Name = "lblCivilLastName";
            // 
            // lblMiddleNames
            // 
            resources.ApplyResources(this.lblMiddleNames, "lblMiddleNames");
            this.lblMiddleNames.Name = "lblMiddleNames";
            // 
            // lblHealthInsuranceType
            // 
            resources.ApplyResources(this.lblHealthInsuranceType, "lblHealthInsuranceType");
            this.lblHealthInsuranceType.Name = "lblHealthInsuranceType";
            // 
            // lblHealthInsuranceNo
            // 
            resources.ApplyResources(this.lblHealthInsuranceNo, "lblHealthInsuranceNo");
            this.lblHealthInsuranceNo.Name = "lblHealthInsuranceNo";
            // 
            // lblHealthInsurance
            // 
            resources.ApplyResources(this.lblHealthInsurance, "lblHealthInsurance");
            this.lblHealthInsurance.Name = "lblHealthInsurance";
            // 
            // lblTaxOffice
            // 
            resources.ApplyResources(this.lblTaxOffice, "lblTaxOffice");
            this.lblTaxOffice.Name = "lblTaxOffice";
            // 
            // labelWithDivider2
            // 
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // lblIdentityCardDatas
            // 
            resources.ApplyResources(this.lblIdentityCardDatas, "lblIdentityCardDatas");
            this.lblIdentityCardDatas.Name = "lblIdentityCardDatas";
            // 
            // lblIdentityCardNo
            // 
            resources.ApplyResources(this.lblIdentityCardNo, "lblIdentityCardNo");
            this.lblIdentityCardNo.Name = "lblIdentityCardNo";
            // 
            // lblIdentityCardValidTo
            // 
            resources.ApplyResources(this.lblIdentityCardValidTo, "lblIdentityCardValidTo");
            this.lblIdentityCardValidTo.Name = "lblIdentityCardValidTo";
            // 
            // lblIdentityCardIssuedOn
            // 
            resources.ApplyResources(this.lblIdentityCardIssuedOn, "lblIdentityCardIssuedOn");
            this.lblIdentityCardIssuedOn.Name = "lblIdentityCardIssuedOn";
            // 
            // lblIdentityCardIssuedIn
            // 
            resources.ApplyResources(this.lblIdentityCardIssuedIn, "lblIdentityCardIssuedIn");
            this.lblIdentityCardIssuedIn.Name = "lblIdentityCardIssuedIn";
            // 
            // lblPassNr
            // 
            resources.ApplyResources(this.lblPassNr, "lblPassNr");
            this.lblPassNr.Name = "lblPassNr";
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // lblPassportDateOfExpire
            // 
            resources.ApplyResources(this.lblPassportDateOfExpire, "lblPassportDateOfExpire");
            this.lblPassportDateOfExpire.Name = "lblPassportDateOfExpire";
            // 
            // lblPassportDateOfIssue
            // 
            resources.ApplyResources(this.lblPassportDateOfIssue, "lblPassportDateOfIssue");
            this.lblPassportDateOfIssue.Name = "lblPassportDateOfIssue";
            // 
            // lblPassportPlaceOfIssue
            // 
            resources.ApplyResources(this.lblPassportPlaceOfIssue, "lblPassportPlaceOfIssue");
            this.lblPassportPlaceOfIssue.Name = "lblPassportPlaceOfIssue";
            // 
            // lblPassportOffice
            // 
            resources.ApplyResources(this.lblPassportOffice, "lblPassportOffice");
            this.lblPassportOffice.Name = "lblPassportOffice";
            // 
            // lblStageNo
            // 
            resources.ApplyResources(this.lblStageNo, "lblStageNo");
            this.lblStageNo.Name = "lblStageNo";
            // 
            // lblFamilyStatus
            // 
            resources.ApplyResources(this.lblFamilyStatus, "lblFamilyStatus");
            this.lblFamilyStatus.Name = "lblFamilyStatus";
            // 
            // lblCivilFirstName
            // 
            resources.ApplyResources(this.lblCivilFirstName, "lblCivilFirstName");
            this.lblCivilFirstName.Name = "lblCivilFirstName";
            // 
            // lblUst
            // 
            resources.ApplyResources(this.lblUst, "lblUst");
            this.lblUst.Name = "lblUst";
            // 
            // lblTaxNo
            // 
            resources.ApplyResources(this.lblTaxNo, "lblTaxNo");
            this.lblTaxNo.Name = "lblTaxNo";
            // 
            // lblSocialInsuranceNo
            // 
            resources.ApplyResources(this.lblSocialInsuranceNo, "lblSocialInsuranceNo");
            this.lblSocialInsuranceNo.Name = "lblSocialInsuranceNo";
            // 
            // lblNationality
            // 
            resources.ApplyResources(this.lblNationality, "lblNationality");
            this.lblNationality.Name = "lblNationality";
            // 
            // lblPlaceOfBirth
            // 
            resources.ApplyResources(this.lblPlaceOfBirth, "lblPlaceOfBirth");
            this.lblPlaceOfBirth.Name = "lblPlaceOfBirth";
            // 
            // lblDateOfBirth
            // 
            resources.ApplyResources(this.lblDateOfBirth, "lblDateOfBirth");
            this.lblDateOfBirth.Name = "lblDateOfBirth";
            // 
            // grp_Detail2
            // 
            this.grp_Detail2.Controls.Add(this.txtManagementDomain);
            this.grp_Detail2.Controls.Add(this.cboCostCenter);
            this.grp_Detail2.Controls.Add(this.txtPersNr);
            this.grp_Detail2.Controls.Add(this.lblManagmentDomain);
            this.grp_Detail2.Controls.Add(this.lblCostCenter);
            this.grp_Detail2.Controls.Add(this.lblPersNr);
            resources.ApplyResources(this.grp_Detail2, "grp_Detail2");
            this.grp_Detail2.Name = "grp_Detail2";
            this.grp_Detail2.TabStop = false;
            // 
            // txtManagementDomain
            // 
            resources.ApplyResources(this.txtManagementDomain, "txtManagementDomain");
            this.txtManagementDomain.Name = "txtManagementDomain";
            this.toolTip1.SetToolTip(this.txtManagementDomain, resources.GetString("txtManagementDomain.ToolTip"));
            // 
            // cboCostCenter
            // 
            this.cboCostCenter.AllowNull = true;
            resources.ApplyResources(this.cboCostCenter, "cboCostCenter");
            this.cboCostCenter.AutoComplete = true;
            this.cboCostCenter.AutoDropdown = false;
            this.cboCostCenter.BackColorEven = System.Drawing.Color.White;
            this.cboCostCenter.BackColorOdd = System.Drawing.Color.White;
            this.cboCostCenter.ColumnNames = "Number;Description";
            this.cboCostCenter.ColumnWidthDefault = 75;
            this.cboCostCenter.DisplayMember = "Number";
            this.cboCostCenter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboCostCenter.ExtendLastColumn = false;
            this.cboCostCenter.FormattingEnabled = true;
            this.cboCostCenter.LinkedColumnIndex = 0;
            this.cboCostCenter.LinkedTextBox = null;
            this.cboCostCenter.Name = "cboCostCenter";
            this.cboCostCenter.NoAutoCompleteEvent = false;
            // 
            // txtPersNr
            // 
            resources.ApplyResources(this.txtPersNr, "txtPersNr");
            this.txtPersNr.Name = "txtPersNr";
            this.txtPersNr.Validating += new System.ComponentModel.CancelEventHandler(this.txt_PersNr_Validating);
            // 
            // lblManagmentDomain
            // 
            resources.ApplyResources(this.lblManagmentDomain, "lblManagmentDomain");
            this.lblManagmentDomain.Name = "lblManagmentDomain";
            this.toolTip1.SetToolTip(this.lblManagmentDomain, resources.GetString("lblManagmentDomain.ToolTip"));
            // 
            // lblCostCenter
            // 
            resources.ApplyResources(this.lblCostCenter, "lblCostCenter");
            this.lblCostCenter.Name = "lblCostCenter";
            // 
            // lblPersNr
            // 
            resources.ApplyResources(this.lblPersNr, "lblPersNr");
            this.lblPersNr.Name = "lblPersNr";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlBankAccount);
            this.groupBox1.Controls.Add(this.toolStrip1);
            this.groupBox1.Controls.Add(this.lstBank);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // pnlBankAccount
            // 
            resources.ApplyResources(this.pnlBankAccount, "pnlBankAccount");
            this.pnlBankAccount.Controls.Add(this.lblPLZ);
            this.pnlBankAccount.Controls.Add(this.lblBlz);
            this.pnlBankAccount.Controls.Add(this.txtAccountHolder);
            this.pnlBankAccount.Controls.Add(this.lblBancAccount);
            this.pnlBankAccount.Controls.Add(this.cboBankSort);
            this.pnlBankAccount.Controls.Add(this.txtBankName);
            this.pnlBankAccount.Controls.Add(this.lblNote);
            this.pnlBankAccount.Controls.Add(this.txtNote);
            this.pnlBankAccount.Controls.Add(this.lblCity);
            this.pnlBankAccount.Controls.Add(this.txtBankCode);
            this.pnlBankAccount.Controls.Add(this.lblIBAN);
            this.pnlBankAccount.Controls.Add(this.txtIban);
            this.pnlBankAccount.Controls.Add(this.lblSWIFTBIC);
            this.pnlBankAccount.Controls.Add(this.txtAccountNumber);
            this.pnlBankAccount.Controls.Add(this.lblCountry);
            this.pnlBankAccount.Controls.Add(this.txtSWIFTNumber);
            this.pnlBankAccount.Controls.Add(this.lblAccountholder);
            this.pnlBankAccount.Controls.Add(this.lblKtnr);
            this.pnlBankAccount.Controls.Add(this.txtPostalCode);
            this.pnlBankAccount.Controls.Add(this.lblBankname);
            this.pnlBankAccount.Controls.Add(this.cboCountryCode);
            this.pnlBankAccount.Controls.Add(this.txtCity);
            this.pnlBankAccount.Name = "pnlBankAccount";
            // 
            // lblPLZ
            // 
            resources.ApplyResources(this.lblPLZ, "lblPLZ");
            this.lblPLZ.Name = "lblPLZ";
            // 
            // lblBlz
            // 
            resources.ApplyResources(this.lblBlz, "lblBlz");
            this.lblBlz.Name = "lblBlz";
            // 
            // txtAccountHolder
            // 
            resources.ApplyResources(this.txtAccountHolder, "txtAccountHolder");
            this.txtAccountHolder.Name = "txtAccountHolder";
            // 
            // lblBancAccount
            // 
            resources.ApplyResources(this.lblBancAccount, "lblBancAccount");
            this.lblBancAccount.Name = "lblBancAccount";
            // 
            // cboBankSort
            // 
            resources.ApplyResources(this.cboBankSort, "cboBankSort");
            this.cboBankSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBankSort.FormattingEnabled = true;
            this.cboBankSort.Items.AddRange(new object[] {
            resources.GetString("cboBankSort.Items"),
            resources.GetString("cboBankSort.Items1"),
            resources.GetString("cboBankSort.Items2"),
            resources.GetString("cboBankSort.Items3"),
            resources.GetString("cboBankSort.Items4"),
            resources.GetString("cboBankSort.Items5")});
            this.cboBankSort.Name = "cboBankSort";
            // 
            // txtBankName
            // 
            resources.ApplyResources(this.txtBankName, "txtBankName");
            this.txtBankName.Name = "txtBankName";
            // 
            // lblNote
            // 
            resources.ApplyResources(this.lblNote, "lblNote");
            this.lblNote.Name = "lblNote";
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Name = "lblCity";
            // 
            // txtBankCode
            // 
            resources.ApplyResources(this.txtBankCode, "txtBankCode");
            this.txtBankCode.Name = "txtBankCode";
            // 
            // lblIBAN
            // 
            resources.ApplyResources(this.lblIBAN, "lblIBAN");
            this.lblIBAN.Name = "lblIBAN";
            // 
            // txtIban
            // 
            resources.ApplyResources(this.txtIban, "txtIban");
            this.txtIban.Name = "txtIban";
            // 
            // lblSWIFTBIC
            // 
            resources.ApplyResources(this.lblSWIFTBIC, "lblSWIFTBIC");
            this.lblSWIFTBIC.Name = "lblSWIFTBIC";
            // 
            // txtAccountNumber
            // 
            resources.ApplyResources(this.txtAccountNumber, "txtAccountNumber");
            this.txtAccountNumber.Name = "txtAccountNumber";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";
            // 
            // txtSWIFTNumber
            // 
            resources.ApplyResources(this.txtSWIFTNumber, "txtSWIFTNumber");
            this.txtSWIFTNumber.Name = "txtSWIFTNumber";
            // 
            // lblAccountholder
            // 
            resources.ApplyResources(this.lblAccountholder, "lblAccountholder");
            this.lblAccountholder.Name = "lblAccountholder";
            // 
            // lblKtnr
            // 
            resources.ApplyResources(this.lblKtnr, "lblKtnr");
            this.lblKtnr.Name = "lblKtnr";
            // 
            // txtPostalCode
            // 
            resources.ApplyResources(this.txtPostalCode, "txtPostalCode");
            this.txtPostalCode.Name = "txtPostalCode";
            // 
            // lblBankname
            // 
            resources.ApplyResources(this.lblBankname, "lblBankname");
            this.lblBankname.Name = "lblBankname";
            // 
            // cboCountryCode
            // 
            this.cboCountryCode.AllowNull = true;
            this.cboCountryCode.AutoComplete = false;
            this.cboCountryCode.AutoDropdown = false;
            this.cboCountryCode.BackColorEven = System.Drawing.Color.White;
            this.cboCountryCode.BackColorOdd = System.Drawing.Color.White;
            this.cboCountryCode.ColumnWidthDefault = 75;
            this.cboCountryCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboCountryCode.ExtendLastColumn = false;
            this.cboCountryCode.FormattingEnabled = true;
            this.cboCountryCode.LinkedColumnIndex = 0;
            this.cboCountryCode.LinkedTextBox = null;
            resources.ApplyResources(this.cboCountryCode, "cboCountryCode");
            this.cboCountryCode.Name = "cboCountryCode";
            this.cboCountryCode.NoAutoCompleteEvent = false;
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBankNew,
            this.tsBankDelete});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbBankNew
            // 
            resources.ApplyResources(this.tsbBankNew, "tsbBankNew");
            this.tsbBankNew.Name = "tsbBankNew";
            this.tsbBankNew.Click += new System.EventHandler(this.tsbBankNew_Click);
            // 
            // tsBankDelete
            // 
            resources.ApplyResources(this.tsBankDelete, "tsBankDelete");
            this.tsBankDelete.Name = "tsBankDelete";
            this.tsBankDelete.Click += new System.EventHandler(this.tsBankDelete_Click);
            // 
            // lstBank
            // 
            resources.ApplyResources(this.lstBank, "lstBank");
            this.lstBank.DataSource = this.bsBank;
            this.lstBank.FormattingEnabled = true;
            this.lstBank.Name = "lstBank";
            this.lstBank.SelectedValueChanged += new System.EventHandler(this.lstBank_SelectedValueChanged);
            // 
            // bsBank
            // 
            this.bsBank.AllowNew = false;
            this.bsBank.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bsBank_AddingNew);
            // 
            // gbVisaData
            // 
            this.gbVisaData.Controls.Add(this.ctrlPersDataCategoryData1);
            resources.ApplyResources(this.gbVisaData, "gbVisaData");
            this.gbVisaData.Name = "gbVisaData";
            this.gbVisaData.TabStop = false;
            // 
            // ctrlPersDataCategoryData1
            // 
            resources.ApplyResources(this.ctrlPersDataCategoryData1, "ctrlPersDataCategoryData1");
            this.ctrlPersDataCategoryData1.Name = "ctrlPersDataCategoryData1";
            this.ctrlPersDataCategoryData1.ParentContainer = null;
            this.ctrlPersDataCategoryData1.Person = null;
            // 
            // bsDetails
            // 
            this.bsDetails.CurrentChanged += new System.EventHandler(this.bsDetails_CurrentChanged);
            // 
            // toolStrip2
            // 
            resources.ApplyResources(this.toolStrip2, "toolStrip2");
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSaveItem,
            this.tsUndoItem});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // tsSaveItem
            // 
            this.tsSaveItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsSaveItem.Name = "tsSaveItem";
            resources.ApplyResources(this.tsSaveItem, "tsSaveItem");
            this.tsSaveItem.Click += new System.EventHandler(this.tsSaveItem_Click);
            // 
            // tsUndoItem
            // 
            this.tsUndoItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsUndoItem.Name = "tsUndoItem";
            resources.ApplyResources(this.tsUndoItem, "tsUndoItem");
            this.tsUndoItem.Click += new System.EventHandler(this.tsUndoItem_Click);
            // 
            // ctrl_PersDetail
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip2);
            this.Name = "ctrl_PersDetail";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ctrl_PersDetail_HelpRequested);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grp_Detail1.ResumeLayout(false);
            this.grp_Detail1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboHealthInsurance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTaxOffice.Properties)).EndInit();
            this.grp_Detail2.ResumeLayout(false);
            this.grp_Detail2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlBankAccount.ResumeLayout(false);
            this.pnlBankAccount.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsBank)).EndInit();
            this.gbVisaData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEmployeeData)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grp_Detail1;
        private System.Windows.Forms.GroupBox grp_Detail2;
        private System.Windows.Forms.Label lblSocialInsuranceNo;
        private System.Windows.Forms.Label lblNationality;
        private System.Windows.Forms.Label lblPlaceOfBirth;
        private System.Windows.Forms.Label lblDateOfBirth;
        private System.Windows.Forms.TextBox txtSocialInsuranceNo;
        private System.Windows.Forms.TextBox txtNationality;
        private System.Windows.Forms.TextBox txtPlaceOfBirth;
        private System.Windows.Forms.Label lblTaxNo;
        private System.Windows.Forms.TextBox txtTaxNo;
        private System.Windows.Forms.TextBox txtTaxOffice;
        private System.Windows.Forms.Label lblPersNr;
        private System.Windows.Forms.TextBox txtUst;
        private System.Windows.Forms.TextBox txtPersNr;
        private System.Windows.Forms.Label lblUst;
        private System.Windows.Forms.BindingSource bsDetails;
        private System.Windows.Forms.Label lblCivilFirstName;
        private System.Windows.Forms.TextBox txtCivilFirstName;
        private System.Windows.Forms.Label lblStageNo;
        private System.Windows.Forms.TextBox txtStageNo;
        private System.Windows.Forms.Label lblFamilyStatus;
        private System.Windows.Forms.ComboBox cboFamilyState;
        private System.Windows.Forms.TextBox txtHealthFund;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lstBank;
        private System.Windows.Forms.Label lblAccountholder;
        private System.Windows.Forms.Label lblKtnr;
        private System.Windows.Forms.Label lblBankname;
        private System.Windows.Forms.TextBox txtAccountHolder;
        private System.Windows.Forms.TextBox txtAccountNumber;
        private System.Windows.Forms.TextBox txtBankCode;
        private System.Windows.Forms.TextBox txtBankName;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.TextBox txtPostalCode;
        private System.Windows.Forms.Label lblIBAN;
        private System.Windows.Forms.Label lblSWIFTBIC;
        private System.Windows.Forms.TextBox txtIban;
        private System.Windows.Forms.TextBox txtSWIFTNumber;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboCountryCode;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.BindingSource bsBank;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblPassportDateOfExpire;
        private System.Windows.Forms.Label lblPassportDateOfIssue;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpPassportDateOfIssue;
        private System.Windows.Forms.Label lblPassportPlaceOfIssue;
        private System.Windows.Forms.Label lblPassportOffice;
        private System.Windows.Forms.TextBox txtPassportOffice;
        private System.Windows.Forms.TextBox txtPassportPlaceOfIssue;
        private Jalbeno.Framework.Forms.NullableDatePicker txtPassportDateOfExpire;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpBirthday;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbBankNew;
        private System.Windows.Forms.ToolStripButton tsBankDelete;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblBancAccount;
        private System.Windows.Forms.ComboBox cboBankSort;
        private System.Windows.Forms.Label lblCostCenter;
        private Jalbeno.Framework.Forms.MultiColumnComboBox cboCostCenter;
        private System.Windows.Forms.BindingSource bsEmployeeData;
        private System.Windows.Forms.TextBox txtManagementDomain;
        private System.Windows.Forms.Label lblManagmentDomain;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblPassNr;
        private System.Windows.Forms.TextBox txtPassNr;
        private System.Windows.Forms.LabelWithDivider lblIdentityCardDatas;
        private System.Windows.Forms.Label lblIdentityCardNo;
        private System.Windows.Forms.TextBox txtIdentityCardNo;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpIdentityCardValidTo;
        private System.Windows.Forms.Label lblIdentityCardValidTo;
        private System.Windows.Forms.Label lblIdentityCardIssuedOn;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpIdentityCardIssuedOn;
        private System.Windows.Forms.Label lblIdentityCardIssuedIn;
        private System.Windows.Forms.TextBox txtIdentityCardIssuedIn;
        private System.Windows.Forms.LabelWithDivider labelWithDivider1;
        private DevExpress.XtraEditors.LookUpEdit cboTaxOffice;
        private System.Windows.Forms.Label lblTaxOffice;
        private System.Windows.Forms.LabelWithDivider labelWithDivider2;
        private DevExpress.XtraEditors.LookUpEdit cboHealthInsurance;
        private System.Windows.Forms.Label lblHealthInsurance;
        private System.Windows.Forms.Label lblMiddleNames;
        private System.Windows.Forms.TextBox txtMiddleNames;
        private System.Windows.Forms.Label lblHealthInsuranceNo;
        private System.Windows.Forms.TextBox txtHealthInsuranceNo;
        private System.Windows.Forms.ComboBox cboHealthInsuranceType;
        private System.Windows.Forms.Label lblHealthInsuranceType;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsSaveItem;
        private System.Windows.Forms.ToolStripButton tsUndoItem;
        private System.Windows.Forms.Label lblCivilLastName;
        private System.Windows.Forms.TextBox txtCivilLastName;
        private System.Windows.Forms.GroupBox gbVisaData;
        private ctrlPersDataCategoryData ctrlPersDataCategoryData1;
        private System.Windows.Forms.Panel pnlBankAccount;
        private System.Windows.Forms.Label lblBlz;
        private System.Windows.Forms.Label lblPLZ;
        private Jalbeno.Framework.Forms.NullableDatePicker dtpDayOfDeath;
        private System.Windows.Forms.Label lblDayOfDeath;
    }
}
