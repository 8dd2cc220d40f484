namespace Jalbeno.Budget.Forms
{
    partial class PerformanceCostsIncomeRapportSettingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceCostsIncomeRapportSettingControl));
            this.cboReportType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblReportType = new System.Windows.Forms.Label();
            this.chkOnlySum = new System.Windows.Forms.CheckBox();
            this.chkInclVAt = new System.Windows.Forms.CheckBox();
            this.chkWithProductionLumpSums = new System.Windows.Forms.CheckBox();
            this.chkWithGuestNn = new System.Windows.Forms.CheckBox();
            this.bindingSource = new System.Windows.Forms.BindingSource();
            this.lblBudgetGroupBy = new System.Windows.Forms.Label();
            this.cboBudgetGroupBy = new DevExpress.XtraEditors.LookUpEdit();
            this.toolTip = new System.Windows.Forms.ToolTip();
            this.activityFilterControl1 = new Jalbeno.Dispo.Forms.Activities.ActivityFilterControl();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.ddtCostCenter = new Jalbeno.Core.Controls.Filter.DropDownTreeNewControl();
            this.chkShowBudget = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.cboReportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetGroupBy.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cboReportType
            // 
            resources.ApplyResources(this.cboReportType, "cboReportType");
            this.cboReportType.Name = "cboReportType";
            this.cboReportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboReportType.Properties.Buttons"))))});
            // 
            // lblReportType
            // 
            resources.ApplyResources(this.lblReportType, "lblReportType");
            this.lblReportType.Name = "lblReportType";
            // 
            // chkOnlySum
            // 
            resources.ApplyResources(this.chkOnlySum, "chkOnlySum");
            this.chkOnlySum.Name = "chkOnlySum";
            this.chkOnlySum.UseVisualStyleBackColor = true;
            // 
            // chkInclVAt
            // 
            resources.ApplyResources(this.chkInclVAt, "chkInclVAt");
            this.chkInclVAt.Name = "chkInclVAt";
            this.chkInclVAt.UseVisualStyleBackColor = true;
            // 
            // chkWithProductionLumpSums
            // 
            resources.ApplyResources(this.chkWithProductionLumpSums, "chkWithProductionLumpSums");
            this.chkWithProductionLumpSums.Name = "chkWithProductionLumpSums";
            this.chkWithProductionLumpSums.UseVisualStyleBackColor = true;
            // 
            // chkWithGuestNn
            // 
            resources.ApplyResources(this.chkWithGuestNn, "chkWithGuestNn");
            this.chkWithGuestNn.Name = "chkWithGuestNn";
            this.toolTip.SetToolTip(this.chkWithGuestNn, resources.GetString("chkWithGuestNn.ToolTip"));
            this.chkWithGuestNn.UseVisualStyleBackColor = true;
            // 
            // lblBudgetGroupBy
            // 
            resources.ApplyResources(this.lblBudgetGroupBy, "lblBudgetGroupBy");
            this.lblBudgetGroupBy.Name = "lblBudgetGroupBy";
            // 
            // cboBudgetGroupBy
            // 
            resources.ApplyResources(this.cboBudgetGroupBy, "cboBudgetGroupBy");
            this.cboBudgetGroupBy.Name = "cboBudgetGroupBy";
            this.cboBudgetGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetGroupBy.Properties.Buttons"))))});
            // 
            // activityFilterControl1
            // 
            resources.ApplyResources(this.activityFilterControl1, "activityFilterControl1");
            this.activityFilterControl1.Name = "activityFilterControl1";
            this.activityFilterControl1.OnlyPublic = true;
            // 
            // lblCostCenter
            // 
            resources.ApplyResources(this.lblCostCenter, "lblCostCenter");
            this.lblCostCenter.Name = "lblCostCenter";
            // 
            // ddtCostCenter
            // 
            resources.ApplyResources(this.ddtCostCenter, "ddtCostCenter");
            this.ddtCostCenter.Name = "ddtCostCenter";
            this.ddtCostCenter.PopupControlHeight = 300;
            this.ddtCostCenter.PopupControlWidth = 146;
            this.ddtCostCenter.Tree = null;
            // 
            // chkShowBudget
            // 
            resources.ApplyResources(this.chkShowBudget, "chkShowBudget");
            this.chkShowBudget.Name = "chkShowBudget";
            this.chkShowBudget.UseVisualStyleBackColor = true;
            // 
            // PerformanceCostsIncomeRapportSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowBudget);
            this.Controls.Add(this.ddtCostCenter);
            this.Controls.Add(this.lblBudgetGroupBy);
            this.Controls.Add(this.lblCostCenter);
            this.Controls.Add(this.cboBudgetGroupBy);
            this.Controls.Add(this.chkWithGuestNn);
            this.Controls.Add(this.chkWithProductionLumpSums);
            this.Controls.Add(this.chkInclVAt);
            this.Controls.Add(this.chkOnlySum);
            this.Controls.Add(this.lblReportType);
            this.Controls.Add(this.cboReportType);
            this.Controls.Add(this.activityFilterControl1);
            this.Name = "PerformanceCostsIncomeRapportSettingControl";
            ((System.ComponentModel.ISupportInitialize)(this.cboReportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetGroupBy.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Jalbeno.Dispo.Forms.Activities.ActivityFilterControl activityFilterControl1;
        private DevExpress.XtraEditors.LookUpEdit cboReportType;
        private System.Windows.Forms.Label lblReportType;
        private System.Windows.Forms.CheckBox chkOnlySum;
        private System.Windows.Forms.CheckBox chkInclVAt;
        private System.Windows.Forms.CheckBox chkWithProductionLumpSums;
        private System.Windows.Forms.CheckBox chkWithGuestNn;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.Label lblBudgetGroupBy;
        private DevExpress.XtraEditors.LookUpEdit cboBudgetGroupBy;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblCostCenter;
        private Core.Controls.Filter.DropDownTreeNewControl ddtCostCenter;
        private System.Windows.Forms.CheckBox chkShowBudget;

    }
}
