namespace Jalbeno.Kontakt.Contracts.Pages
{
    partial class DispoGuestContractMiscPagePage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DispoGuestContractMiscPagePage));
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.ensembleContractControl1 = new Jalbeno.Kontakt.Contracts.Pages.EnsembleContractControl();
            this.buehnenJahrbuchContractControl1 = new Jalbeno.Kontakt.Contracts.Pages.BuehnenJahrbuchContractControl();
            this.chkBudgetRelevant = new System.Windows.Forms.CheckBox();
            this.cboBudgetItem = new DevExpress.XtraEditors.LookUpEdit();
            this.lblBudgetItem = new System.Windows.Forms.Label();
            this.contractFieldControl = new Jalbeno.Contract.Forms.ContractFieldControl();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetItem.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // bsContract
            // 
            this.bsContract.AllowNew = true;
            // 
            // ensembleContractControl1
            // 
            resources.ApplyResources(this.ensembleContractControl1, "ensembleContractControl1");
            this.ensembleContractControl1.IsContractEditable = false;
            this.ensembleContractControl1.Name = "ensembleContractControl1";
            // 
            // buehnenJahrbuchContractControl1
            // 
            resources.ApplyResources(this.buehnenJahrbuchContractControl1, "buehnenJahrbuchContractControl1");
            this.buehnenJahrbuchContractControl1.Name = "buehnenJahrbuchContractControl1";
            // 
            // chkBudgetRelevant
            // 
            resources.ApplyResources(this.chkBudgetRelevant, "chkBudgetRelevant");
            this.chkBudgetRelevant.Name = "chkBudgetRelevant";
            this.chkBudgetRelevant.UseVisualStyleBackColor = true;
            // 
            // cboBudgetItem
            // 
            resources.ApplyResources(this.cboBudgetItem, "cboBudgetItem");
            this.cboBudgetItem.Name = "cboBudgetItem";
            this.cboBudgetItem.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboBudgetItem.Properties.Buttons"))))});
            // 
            // lblBudgetItem
            // 
            resources.ApplyResources(this.lblBudgetItem, "lblBudgetItem");
            this.lblBudgetItem.Name = "lblBudgetItem";
            // 
            // contractFieldControl
            // 
            resources.ApplyResources(this.contractFieldControl, "contractFieldControl");
            this.contractFieldControl.Name = "contractFieldControl";
            // 
            // DispoGuestContractMiscPagePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contractFieldControl);
            this.Controls.Add(this.cboBudgetItem);
            this.Controls.Add(this.lblBudgetItem);
            this.Controls.Add(this.chkBudgetRelevant);
            this.Controls.Add(this.buehnenJahrbuchContractControl1);
            this.Controls.Add(this.ensembleContractControl1);
            this.Name = "DispoGuestContractMiscPagePage";
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBudgetItem.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.BindingSource bsContract;
        private EnsembleContractControl ensembleContractControl1;
        private BuehnenJahrbuchContractControl buehnenJahrbuchContractControl1;
        private System.Windows.Forms.CheckBox chkBudgetRelevant;
        private DevExpress.XtraEditors.LookUpEdit cboBudgetItem;
        private System.Windows.Forms.Label lblBudgetItem;
        private Jalbeno.Contract.Forms.ContractFieldControl contractFieldControl;

    }
}
