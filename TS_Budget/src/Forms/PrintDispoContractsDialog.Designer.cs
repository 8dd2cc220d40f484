namespace Jalbeno.Budget.Forms
{
    partial class PrintDispoContractsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintDispoContractsDialog));
            this.lstContractStatus = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkWithSocialCost = new System.Windows.Forms.CheckBox();
            this.chkWithChages = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblContractDate = new System.Windows.Forms.Label();
            this.periodPicker1 = new Jalbeno.Framework.Forms.Controls.PeriodPicker();
            this.lblLeadingTeam = new System.Windows.Forms.Label();
            this.chkWithMonthlyFee = new System.Windows.Forms.CheckBox();
            this.chkUseDateMaturity = new System.Windows.Forms.CheckBox();
            this.ctrlRoleTypeTreeView1 = new Jalbeno.Core.Controls.Filter.ctrlRoleTypeTreeView();
            this.ctrlPerContractType = new Jalbeno.Core.Controls.Filter.ctrlPersContractTypeTreeView();
            this.ctrlCastContractStatusTreeView1 = new Jalbeno.Core.Controls.Filter.ctrlCastContractStatusTreeView();
            this.chkWithFeeSalesTaxe = new System.Windows.Forms.CheckBox();
            this.chkCalculatedGuestFee = new System.Windows.Forms.CheckBox();
            this.cboProduction = new DevExpress.XtraEditors.LookUpEdit();
            this.lblProduction = new System.Windows.Forms.Label();
            this.chkWithAgencySalesTaxe = new System.Windows.Forms.CheckBox();
            this.chkWithAgency = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lstContractStatus
            // 
            this.lstContractStatus.FormattingEnabled = true;
            resources.ApplyResources(this.lstContractStatus, "lstContractStatus");
            this.lstContractStatus.Name = "lstContractStatus";
            this.lstContractStatus.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkWithSocialCost
            // 
            resources.ApplyResources(this.chkWithSocialCost, "chkWithSocialCost");
            this.chkWithSocialCost.Name = "chkWithSocialCost";
            this.chkWithSocialCost.UseVisualStyleBackColor = true;
            // 
            // chkWithChages
            // 
            resources.ApplyResources(this.chkWithChages, "chkWithChages");
            this.chkWithChages.Name = "chkWithChages";
            this.chkWithChages.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblContractDate
            // 
            resources.ApplyResources(this.lblContractDate, "lblContractDate");
            this.lblContractDate.Name = "lblContractDate";
            // 
            // periodPicker1
            // 
            this.periodPicker1.AllowNull = true;
            this.periodPicker1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.periodPicker1, "periodPicker1");
            this.periodPicker1.Name = "periodPicker1";
            this.periodPicker1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.periodPicker1.Periods = null;
            this.periodPicker1.PeriodChanged += new Jalbeno.Framework.Forms.Controls.PeriodPicker.PeriodChangedEventHandler(this.periodPicker1_PeriodChanged);
            // 
            // lblLeadingTeam
            // 
            resources.ApplyResources(this.lblLeadingTeam, "lblLeadingTeam");
            this.lblLeadingTeam.Name = "lblLeadingTeam";
            // 
            // chkWithMonthlyFee
            // 
            resources.ApplyResources(this.chkWithMonthlyFee, "chkWithMonthlyFee");
            this.chkWithMonthlyFee.Name = "chkWithMonthlyFee";
            this.chkWithMonthlyFee.UseVisualStyleBackColor = true;
            // 
            // chkUseDateMaturity
            // 
            resources.ApplyResources(this.chkUseDateMaturity, "chkUseDateMaturity");
            this.chkUseDateMaturity.Name = "chkUseDateMaturity";
            this.chkUseDateMaturity.UseVisualStyleBackColor = true;
            // 
            // ctrlRoleTypeTreeView1
            // 
            resources.ApplyResources(this.ctrlRoleTypeTreeView1, "ctrlRoleTypeTreeView1");
            this.ctrlRoleTypeTreeView1.Name = "ctrlRoleTypeTreeView1";
            this.ctrlRoleTypeTreeView1.NoChecketItemsAsEmptyList = false;
            this.ctrlRoleTypeTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.MultiNoSublevel;
            this.ctrlRoleTypeTreeView1.ShowBorder = true;
            // 
            // ctrlPerContractType
            // 
            resources.ApplyResources(this.ctrlPerContractType, "ctrlPerContractType");
            this.ctrlPerContractType.Name = "ctrlPerContractType";
            this.ctrlPerContractType.NoChecketItemsAsEmptyList = false;
            this.ctrlPerContractType.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.MultiNoSublevel;
            this.ctrlPerContractType.ShowBorder = true;
            // 
            // ctrlCastContractStatusTreeView1
            // 
            resources.ApplyResources(this.ctrlCastContractStatusTreeView1, "ctrlCastContractStatusTreeView1");
            this.ctrlCastContractStatusTreeView1.Name = "ctrlCastContractStatusTreeView1";
            this.ctrlCastContractStatusTreeView1.NoChecketItemsAsEmptyList = false;
            this.ctrlCastContractStatusTreeView1.SelectionType = Jalbeno.Core.Controls.Filter.TreeViewSelectionType.MultiNoSublevel;
            this.ctrlCastContractStatusTreeView1.ShowBorder = true;
            // 
            // chkWithFeeSalesTaxe
            // 
            resources.ApplyResources(this.chkWithFeeSalesTaxe, "chkWithFeeSalesTaxe");
            this.chkWithFeeSalesTaxe.Name = "chkWithFeeSalesTaxe";
            this.chkWithFeeSalesTaxe.UseVisualStyleBackColor = true;
            // 
            // chkCalculatedGuestFee
            // 
            resources.ApplyResources(this.chkCalculatedGuestFee, "chkCalculatedGuestFee");
            this.chkCalculatedGuestFee.Name = "chkCalculatedGuestFee";
            this.chkCalculatedGuestFee.UseVisualStyleBackColor = true;
            // 
            // cboProduction
            // 
            resources.ApplyResources(this.cboProduction, "cboProduction");
            this.cboProduction.Name = "cboProduction";
            this.cboProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboProduction.Properties.Buttons"))))});
            // 
            // lblProduction
            // 
            resources.ApplyResources(this.lblProduction, "lblProduction");
            this.lblProduction.Name = "lblProduction";
            // 
            // chkWithAgencySalesTaxe
            // 
            resources.ApplyResources(this.chkWithAgencySalesTaxe, "chkWithAgencySalesTaxe");
            this.chkWithAgencySalesTaxe.Name = "chkWithAgencySalesTaxe";
            this.chkWithAgencySalesTaxe.UseVisualStyleBackColor = true;
            // 
            // chkWithAgency
            // 
            resources.ApplyResources(this.chkWithAgency, "chkWithAgency");
            this.chkWithAgency.Name = "chkWithAgency";
            this.chkWithAgency.UseVisualStyleBackColor = true;
            // 
            // PrintDispoContractsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkCalculatedGuestFee);
            this.Controls.Add(this.cboProduction);
            this.Controls.Add(this.lblProduction);
            this.Controls.Add(this.chkWithAgencySalesTaxe);
            this.Controls.Add(this.chkWithAgency);
            this.Controls.Add(this.chkWithFeeSalesTaxe);
            this.Controls.Add(this.chkUseDateMaturity);
            this.Controls.Add(this.chkWithMonthlyFee);
            this.Controls.Add(this.ctrlRoleTypeTreeView1);
            this.Controls.Add(this.lblLeadingTeam);
            this.Controls.Add(this.ctrlPerContractType);
            this.Controls.Add(this.ctrlCastContractStatusTreeView1);
            this.Controls.Add(this.lblContractDate);
            this.Controls.Add(this.chkWithChages);
            this.Controls.Add(this.chkWithSocialCost);
            this.Controls.Add(this.periodPicker1);
            this.Controls.Add(this.lstContractStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintDispoContractsDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PrintDispoContractsDialog_FormClosing);
            this.Load += new System.EventHandler(this.frmPrintContract_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cboProduction.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstContractStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Jalbeno.Framework.Forms.Controls.PeriodPicker periodPicker1;
        private System.Windows.Forms.CheckBox chkWithSocialCost;
        private System.Windows.Forms.CheckBox chkWithChages;
        private System.Windows.Forms.Button btnOK;
        private Jalbeno.Core.Controls.Filter.ctrlCastContractStatusTreeView ctrlCastContractStatusTreeView1;
        private System.Windows.Forms.Label lblContractDate;
        private Jalbeno.Core.Controls.Filter.ctrlPersContractTypeTreeView ctrlPerContractType;
        private System.Windows.Forms.Label lblLeadingTeam;
        private Jalbeno.Core.Controls.Filter.ctrlRoleTypeTreeView ctrlRoleTypeTreeView1;
        private System.Windows.Forms.CheckBox chkWithMonthlyFee;
        private System.Windows.Forms.CheckBox chkUseDateMaturity;
        private System.Windows.Forms.CheckBox chkWithFeeSalesTaxe;
        private System.Windows.Forms.CheckBox chkCalculatedGuestFee;
        private DevExpress.XtraEditors.LookUpEdit cboProduction;
        private System.Windows.Forms.Label lblProduction;
        private System.Windows.Forms.CheckBox chkWithAgencySalesTaxe;
        private System.Windows.Forms.CheckBox chkWithAgency;
    }
}
