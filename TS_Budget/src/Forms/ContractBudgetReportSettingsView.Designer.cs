namespace Jalbeno.Budget.Forms
{
    partial class ContractBudgetReportSettingsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractBudgetReportSettingsView));
            chkCalculatedGuestFee = new System.Windows.Forms.CheckBox();
            cboProduction = new DevExpress.XtraEditors.LookUpEdit();
            lblProduction = new System.Windows.Forms.Label();
            chkWithAgencySalesTaxe = new System.Windows.Forms.CheckBox();
            chkWithAgency = new System.Windows.Forms.CheckBox();
            chkWithFeeSalesTaxe = new System.Windows.Forms.CheckBox();
            chkWithMonthlyFee = new System.Windows.Forms.CheckBox();
            chkWithChages = new System.Windows.Forms.CheckBox();
            chkWithSocialCost = new System.Windows.Forms.CheckBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblContractDate = new System.Windows.Forms.Label();
            lblLeadingTeam = new System.Windows.Forms.Label();
            chkUseDateMaturity = new System.Windows.Forms.CheckBox();
            ddtPersContractTypes = new Jalbeno.Core.Controls.Filter.DropDownTreeNewControl();
            ddtContractDateStatus = new Jalbeno.Core.Controls.Filter.DropDownTreeNewControl();
            ddtRoleTypes = new Jalbeno.Core.Controls.Filter.DropDownTreeNewControl();
            ddCostCenter = new Jalbeno.Core.Controls.Filter.DropDownTreeNewControl();
            lblCostCenter = new System.Windows.Forms.Label();
            ddContractStatus = new Jalbeno.Core.Controls.Filter.DropDownTreeNewControl();
            ((System.ComponentModel.ISupportInitialize)cboProduction.Properties).BeginInit();
            SuspendLayout();

            resources.ApplyResources(chkCalculatedGuestFee, "chkCalculatedGuestFee");
            chkCalculatedGuestFee.Name = "chkCalculatedGuestFee";
            chkCalculatedGuestFee.UseVisualStyleBackColor = true;
            chkCalculatedGuestFee.CheckedChanged += new System.EventHandler(chkCalculatedGuestFee_CheckedChanged);

            resources.ApplyResources(cboProduction, "cboProduction");
            cboProduction.Name = "cboProduction";
            cboProduction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("cboProduction.Properties.Buttons")) });

            resources.ApplyResources(lblProduction, "lblProduction");
            lblProduction.Name = "lblProduction";

            resources.ApplyResources(chkWithAgencySalesTaxe, "chkWithAgencySalesTaxe");
            chkWithAgencySalesTaxe.Name = "chkWithAgencySalesTaxe";
            chkWithAgencySalesTaxe.UseVisualStyleBackColor = true;

            resources.ApplyResources(chkWithAgency, "chkWithAgency");
            chkWithAgency.Name = "chkWithAgency";
            chkWithAgency.UseVisualStyleBackColor = true;

            resources.ApplyResources(chkWithFeeSalesTaxe, "chkWithFeeSalesTaxe");
            chkWithFeeSalesTaxe.Name = "chkWithFeeSalesTaxe";
            chkWithFeeSalesTaxe.UseVisualStyleBackColor = true;

            resources.ApplyResources(chkWithMonthlyFee, "chkWithMonthlyFee");
            chkWithMonthlyFee.Name = "chkWithMonthlyFee";
            chkWithMonthlyFee.UseVisualStyleBackColor = true;

            resources.ApplyResources(chkWithChages, "chkWithChages");
            chkWithChages.Name = "chkWithChages";
            chkWithChages.UseVisualStyleBackColor = true;

            resources.ApplyResources(chkWithSocialCost, "chkWithSocialCost");
            chkWithSocialCost.Name = "chkWithSocialCost";
            chkWithSocialCost.UseVisualStyleBackColor = true;

            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            resources.ApplyResources(lblContractDate, "lblContractDate");
            lblContractDate.Name = "lblContractDate";

            resources.ApplyResources(lblLeadingTeam, "lblLeadingTeam");
            lblLeadingTeam.Name = "lblLeadingTeam";

            resources.ApplyResources(chkUseDateMaturity, "chkUseDateMaturity");
            chkUseDateMaturity.Name = "chkUseDateMaturity";
            chkUseDateMaturity.UseVisualStyleBackColor = true;

            resources.ApplyResources(ddtPersContractTypes, "ddtPersContractTypes");
            ddtPersContractTypes.Name = "ddtPersContractTypes";
            ddtPersContractTypes.PopupControlHeight = 300;
            ddtPersContractTypes.PopupControlWidth = 146;
            ddtPersContractTypes.Tree = null;

            resources.ApplyResources(ddtContractDateStatus, "ddtContractDateStatus");
            ddtContractDateStatus.Name = "ddtContractDateStatus";
            ddtContractDateStatus.PopupControlHeight = 300;
            ddtContractDateStatus.PopupControlWidth = 146;
            ddtContractDateStatus.Tree = null;

            resources.ApplyResources(ddtRoleTypes, "ddtRoleTypes");
            ddtRoleTypes.Name = "ddtRoleTypes";
            ddtRoleTypes.PopupControlHeight = 300;
            ddtRoleTypes.PopupControlWidth = 146;
            ddtRoleTypes.Tree = null;

            resources.ApplyResources(ddCostCenter, "ddCostCenter");
            ddCostCenter.Name = "ddCostCenter";
            ddCostCenter.PopupControlHeight = 300;
            ddCostCenter.PopupControlWidth = 146;
            ddCostCenter.Tree = null;

            resources.ApplyResources(lblCostCenter, "lblCostCenter");
            lblCostCenter.Name = "lblCostCenter";

            resources.ApplyResources(ddContractStatus, "ddContractStatus");
            ddContractStatus.Name = "ddContractStatus";
            ddContractStatus.PopupControlHeight = 300;
            ddContractStatus.PopupControlWidth = 146;
            ddContractStatus.Tree = null;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(ddContractStatus);
            Controls.Add(ddCostCenter);
            Controls.Add(lblCostCenter);
            Controls.Add(ddtRoleTypes);
            Controls.Add(ddtContractDateStatus);
            Controls.Add(ddtPersContractTypes);
            Controls.Add(chkUseDateMaturity);
            Controls.Add(lblLeadingTeam);
            Controls.Add(lblContractDate);
            Controls.Add(label1);
            Controls.Add(chkWithFeeSalesTaxe);
            Controls.Add(chkWithMonthlyFee);
            Controls.Add(chkWithChages);
            Controls.Add(chkWithSocialCost);
            Controls.Add(label2);
            Controls.Add(chkCalculatedGuestFee);
            Controls.Add(cboProduction);
            Controls.Add(lblProduction);
            Controls.Add(chkWithAgencySalesTaxe);
            Controls.Add(chkWithAgency);
            MinimumSize = new System.Drawing.Size(240, 450);
            Name = "ContractBudgetReportSettingsView";
            Load += new System.EventHandler(ContractBudgetReportSettingsView_Load);
            ((System.ComponentModel.ISupportInitialize)(cboProduction.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkCalculatedGuestFee;
        private DevExpress.XtraEditors.LookUpEdit cboProduction;
        private System.Windows.Forms.Label lblProduction;
        private System.Windows.Forms.CheckBox chkWithAgencySalesTaxe;
        private System.Windows.Forms.CheckBox chkWithAgency;
        private System.Windows.Forms.CheckBox chkWithFeeSalesTaxe;
        private System.Windows.Forms.CheckBox chkWithMonthlyFee;
        private System.Windows.Forms.CheckBox chkWithChages;
        private System.Windows.Forms.CheckBox chkWithSocialCost;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblContractDate;
        private System.Windows.Forms.Label lblLeadingTeam;
        private System.Windows.Forms.CheckBox chkUseDateMaturity;
        private Jalbeno.Core.Controls.Filter.DropDownTreeNewControl ddtPersContractTypes;
        private Jalbeno.Core.Controls.Filter.DropDownTreeNewControl ddtContractDateStatus;
        private Jalbeno.Core.Controls.Filter.DropDownTreeNewControl ddtRoleTypes;
        private Jalbeno.Core.Controls.Filter.DropDownTreeNewControl ddCostCenter;
        private System.Windows.Forms.Label lblCostCenter;
        private Jalbeno.Core.Controls.Filter.DropDownTreeNewControl ddContractStatus;
    }
}
