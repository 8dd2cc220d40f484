namespace Jalbeno.Kontakt.Contracts.Pages
{
    partial class BuehnenJahrbuchContractControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuehnenJahrbuchContractControl));
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.lblAusgabe = new System.Windows.Forms.Label();
            this.chkAusgabe = new System.Windows.Forms.CheckBox();
            this.lblFunction = new System.Windows.Forms.Label();
            this.cboFunction = new DevExpress.XtraEditors.LookUpEdit();
            this.lblGenPos = new System.Windows.Forms.Label();
            this.txtGenPos = new System.Windows.Forms.TextBox();
            this.lblSort = new System.Windows.Forms.Label();
            this.txtSort = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFunction.Properties)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.lblAusgabe, "lblAusgabe");
            this.lblAusgabe.Name = "lblAusgabe";
            resources.ApplyResources(this.chkAusgabe, "chkAusgabe");
            this.chkAusgabe.Name = "chkAusgabe";
            resources.ApplyResources(this.lblFunction, "lblFunction");
            this.lblFunction.Name = "lblFunction";
            resources.ApplyResources(this.cboFunction, "cboFunction");
            this.cboFunction.Name = "cboFunction";
            this.cboFunction.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            resources.ApplyResources(this.lblGenPos, "lblGenPos");
            this.lblGenPos.Name = "lblGenPos";
            resources.ApplyResources(this.txtGenPos, "txtGenPos");
            this.txtGenPos.Name = "txtGenPos";
            resources.ApplyResources(this.lblSort, "lblSort");
            this.lblSort.Name = "lblSort";
            resources.ApplyResources(this.txtSort, "txtSort");
            this.txtSort.Name = "txtSort";
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblAusgabe);
            this.Controls.Add(this.chkAusgabe);
            this.Controls.Add(this.lblFunction);
            this.Controls.Add(this.cboFunction);
            this.Controls.Add(this.lblGenPos);
            this.Controls.Add(this.txtGenPos);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.txtSort);
            this.Name = "BuehnenJahrbuchContractControl";
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboFunction.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource bsContract;
        private System.Windows.Forms.Label lblAusgabe;
        private System.Windows.Forms.CheckBox chkAusgabe;
        private System.Windows.Forms.Label lblFunction;
        private DevExpress.XtraEditors.LookUpEdit cboFunction;
        private System.Windows.Forms.Label lblGenPos;
        private System.Windows.Forms.TextBox txtGenPos;
        private System.Windows.Forms.Label lblSort;
        private System.Windows.Forms.TextBox txtSort;
    }
}
