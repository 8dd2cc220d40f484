using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Properties;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
namespace Jalbeno.Perso.Forms.EinsatzPlan.DutyRosterPolicies
{
    partial class DutyRosterSumValueValidationRuleConfigurationEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
		    if (disposing && (this.components != null))
		    {
                this.components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DutyRosterSumValueValidationRuleConfigurationEditor));
            this.lblSum = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblComb = new System.Windows.Forms.Label();
            this.lblComparisonValue = new System.Windows.Forms.Label();
            this.cboSum = new DevExpress.XtraEditors.LookUpEdit();
            this.cboComparisonOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.txtComparisonValue = new System.Windows.Forms.TextBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cboSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComparisonOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSum
            // 
            resources.ApplyResources(this.lblSum, "lblSum");
            this.lblSum.Name = "lblSum";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // lblComb
            // 
            resources.ApplyResources(this.lblComb, "lblComb");
            this.lblComb.Name = "lblComb";
            // 
            // lblComparisonValue
            // 
            resources.ApplyResources(this.lblComparisonValue, "lblComparisonValue");
            this.lblComparisonValue.Name = "lblComparisonValue";
            // 
            // cboSum
            // 
            resources.ApplyResources(this.cboSum, "cboSum");
            this.cboSum.Name = "cboSum";
            this.cboSum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSum.Properties.Buttons"))))});
            // 
            // cboComparisonOperator
            // 
            resources.ApplyResources(this.cboComparisonOperator, "cboComparisonOperator");
            this.cboComparisonOperator.Name = "cboComparisonOperator";
            this.cboComparisonOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboComparisonOperator.Properties.Buttons"))))});
            // 
            // txtComparisonValue
            // 
            resources.ApplyResources(this.txtComparisonValue, "txtComparisonValue");
            this.txtComparisonValue.Name = "txtComparisonValue";
            // 
            // txtMessage
            // 
            resources.ApplyResources(this.txtMessage, "txtMessage");
            this.txtMessage.Name = "txtMessage";
            // 
            // DutyRosterSumValueValidationRuleConfigurationEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.txtComparisonValue);
            this.Controls.Add(this.cboComparisonOperator);
            this.Controls.Add(this.cboSum);
            this.Controls.Add(this.lblComparisonValue);
            this.Controls.Add(this.lblComb);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblSum);
            this.Name = "DutyRosterSumValueValidationRuleConfigurationEditor";
            ((System.ComponentModel.ISupportInitialize)(this.cboSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComparisonOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblSum;
        private Label lblMessage;
        private Label lblComb;
        private Label lblComparisonValue;
        private DevExpress.XtraEditors.LookUpEdit cboSum;
        private DevExpress.XtraEditors.LookUpEdit cboComparisonOperator;
        private TextBox txtComparisonValue;
        private TextBox txtMessage;
        private BindingSource bindingSource;
    }
}
