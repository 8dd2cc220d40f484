using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using Jalbeno.Core.Forms.Properties;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;
namespace Jalbeno.Perso.Forms.EinsatzPlan.DutyRosterPolicies
{
    partial class AccountValueValidationRuleConfigurationEditor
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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountValueValidationRuleConfigurationEditor));
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblComb = new System.Windows.Forms.Label();
            this.lblComparisonValue = new System.Windows.Forms.Label();
            this.cboAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.cboComparisonOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.txtComparisonValue = new System.Windows.Forms.TextBox();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.cboAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComparisonOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAccount
            // 
            resources.ApplyResources(this.lblAccount, "lblAccount");
            this.lblAccount.Name = "lblAccount";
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
            // cboAccount
            // 
            resources.ApplyResources(this.cboAccount, "cboAccount");
            this.cboAccount.Name = "cboAccount";
            this.cboAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboAccount.Properties.Buttons"))))});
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
            // AccountValueValidationRuleConfigurationEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.txtComparisonValue);
            this.Controls.Add(this.cboComparisonOperator);
            this.Controls.Add(this.cboAccount);
            this.Controls.Add(this.lblComparisonValue);
            this.Controls.Add(this.lblComb);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblAccount);
            this.Name = "AccountValueValidationRuleConfigurationEditor";
            ((System.ComponentModel.ISupportInitialize)(this.cboAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboComparisonOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label lblAccount;
        private Label lblMessage;
        private Label lblComb;
        private Label lblComparisonValue;
        private DevExpress.XtraEditors.LookUpEdit cboAccount;
        private DevExpress.XtraEditors.LookUpEdit cboComparisonOperator;
        private TextBox txtComparisonValue;
        private TextBox txtMessage;
        private BindingSource bindingSource;
    }
}
