namespace Jalbeno.Kontakt.Contracts.Pages
{
    partial class ContractBasicsControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContractBasicsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.plPeriod = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCostCenter = new System.Windows.Forms.Label();
            this.lblPayBy = new System.Windows.Forms.Label();
            this.cboCostCenter = new DevExpress.XtraEditors.LookUpEdit();
            this.cboPayBy = new DevExpress.XtraEditors.LookUpEdit();
            this.cboContractState = new DevExpress.XtraEditors.LookUpEdit();
            this.lblContractState = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.lblVertragsNr = new System.Windows.Forms.Label();
            this.txtVertragsNr = new System.Windows.Forms.TextBox();
            this.cboContractType = new DevExpress.XtraEditors.LookUpEdit();
            this.lblVertragstyp = new System.Windows.Forms.Label();
            this.dtpVon = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.dtpBis = new Jalbeno.Framework.Forms.NullableDatePicker();
            this.lblSpace = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.txtReason = new System.Windows.Forms.TextBox();
            this.lblReason = new System.Windows.Forms.Label();
            this.txtInternalNote = new System.Windows.Forms.TextBox();
            this.txtCotractNote = new System.Windows.Forms.TextBox();
            this.lblBemerkung = new System.Windows.Forms.Label();
            this.lblVertragszusatz = new System.Windows.Forms.Label();
            this.bsContract = new System.Windows.Forms.BindingSource(this.components);
            this.bsContractDetails = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.plPeriod.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPayBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContractDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.plPeriod, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // plPeriod
            // 
            this.plPeriod.Controls.Add(this.panel1);
            resources.ApplyResources(this.plPeriod, "plPeriod");
            this.plPeriod.Name = "plPeriod";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblCostCenter);
            this.panel1.Controls.Add(this.lblPayBy);
            this.panel1.Controls.Add(this.cboCostCenter);
            this.panel1.Controls.Add(this.cboPayBy);
            this.panel1.Controls.Add(this.cboContractState);
            this.panel1.Controls.Add(this.lblContractState);
            this.panel1.Controls.Add(this.lblPeriod);
            this.panel1.Controls.Add(this.lblVertragsNr);
            this.panel1.Controls.Add(this.txtVertragsNr);
            this.panel1.Controls.Add(this.cboContractType);
            this.panel1.Controls.Add(this.lblVertragstyp);
            this.panel1.Controls.Add(this.dtpVon);
            this.panel1.Controls.Add(this.dtpBis);
            this.panel1.Controls.Add(this.lblSpace);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblCostCenter
            // 
            resources.ApplyResources(this.lblCostCenter, "lblCostCenter");
            this.lblCostCenter.Name = "lblCostCenter";
            // 
            // lblPayBy
            // 
            resources.ApplyResources(this.lblPayBy, "lblPayBy");
            this.lblPayBy.Name = "lblPayBy";
            // 
            // cboCostCenter
            // 
            resources.ApplyResources(this.cboCostCenter, "cboCostCenter");
            this.cboCostCenter.Name = "cboCostCenter";
            this.cboCostCenter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboCostCenter.Properties.Buttons"))))});
            // 
            // cboPayBy
            // 
            resources.ApplyResources(this.cboPayBy, "cboPayBy");
            this.cboPayBy.Name = "cboPayBy";
            this.cboPayBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPayBy.Properties.Buttons"))))});
            // 
            // cboContractState
            // 
            resources.ApplyResources(this.cboContractState, "cboContractState");
            this.cboContractState.Name = "cboContractState";
            this.cboContractState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContractState.Properties.Buttons"))))});
            // 
            // lblContractState
            // 
            resources.ApplyResources(this.lblContractState, "lblContractState");
            this.lblContractState.Name = "lblContractState";
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // lblVertragsNr
            // 
            resources.ApplyResources(this.lblVertragsNr, "lblVertragsNr");
            this.lblVertragsNr.Name = "lblVertragsNr";
            // 
            // txtVertragsNr
            // 
            resources.ApplyResources(this.txtVertragsNr, "txtVertragsNr");
            this.txtVertragsNr.Name = "txtVertragsNr";
            // 
            // cboContractType
            // 
            resources.ApplyResources(this.cboContractType, "cboContractType");
            this.cboContractType.Name = "cboContractType";
            this.cboContractType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContractType.Properties.Buttons"))))});
            this.cboContractType.EditValueChanged += new System.EventHandler(this.cboContractType_EditValueChanged);
            // 
            // lblVertragstyp
            // 
            resources.ApplyResources(this.lblVertragstyp, "lblVertragstyp");
            this.lblVertragstyp.Name = "lblVertragstyp";
            // 
            // dtpVon
            // 
            resources.ApplyResources(this.dtpVon, "dtpVon");
            this.dtpVon.Name = "dtpVon";
            this.dtpVon.Value = null;
            // 
            // dtpBis
            // 
            resources.ApplyResources(this.dtpBis, "dtpBis");
            this.dtpBis.Name = "dtpBis";
            this.dtpBis.Value = null;
            // 
            // lblSpace
            // 
            resources.ApplyResources(this.lblSpace, "lblSpace");
            this.lblSpace.Name = "lblSpace";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.txtReason);
            this.panel2.Controls.Add(this.lblReason);
            this.panel2.Controls.Add(this.txtInternalNote);
            this.panel2.Controls.Add(this.txtCotractNote);
            this.panel2.Controls.Add(this.lblBemerkung);
            this.panel2.Controls.Add(this.lblVertragszusatz);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // txtReason
            // 
            resources.ApplyResources(this.txtReason, "txtReason");
            this.txtReason.Name = "txtReason";
            // 
            // lblReason
            // 
            resources.ApplyResources(this.lblReason, "lblReason");
            this.lblReason.Name = "lblReason";
            // 
            // txtInternalNote
            // 
            resources.ApplyResources(this.txtInternalNote, "txtInternalNote");
            this.txtInternalNote.Name = "txtInternalNote";
            // 
            // txtCotractNote
            // 
            resources.ApplyResources(this.txtCotractNote, "txtCotractNote");
            this.txtCotractNote.Name = "txtCotractNote";
            // 
            // lblBemerkung
            // 
            resources.ApplyResources(this.lblBemerkung, "lblBemerkung");
            this.lblBemerkung.Name = "lblBemerkung";
            // 
            // lblVertragszusatz
            // 
            resources.ApplyResources(this.lblVertragszusatz, "lblVertragszusatz");
            this.lblVertragszusatz.Name = "lblVertragszusatz";
            // 
            // ContractBasicsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximumSize = new System.Drawing.Size(99999, 162);
            this.MinimumSize = new System.Drawing.Size(0, 162);
            this.Name = "ContractBasicsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.plPeriod.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboCostCenter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPayBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboContractType.Properties)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsContract)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsContractDetails)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel plPeriod;
        private System.Windows.Forms.Panel panel1;
        private Framework.Forms.NullableDatePicker dtpVon;
        private Framework.Forms.NullableDatePicker dtpBis;
        private System.Windows.Forms.Label lblSpace;
        private DevExpress.XtraEditors.LookUpEdit cboContractType;
        private System.Windows.Forms.Label lblVertragstyp;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtVertragsNr;
        private System.Windows.Forms.Label lblVertragsNr;
        private System.Windows.Forms.Label lblBemerkung;
        private System.Windows.Forms.TextBox txtCotractNote;
        private System.Windows.Forms.Label lblVertragszusatz;
        private System.Windows.Forms.TextBox txtInternalNote;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.BindingSource bsContract;
        private System.Windows.Forms.BindingSource bsContractDetails;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.TextBox txtReason;
        private DevExpress.XtraEditors.LookUpEdit cboContractState;
        private System.Windows.Forms.Label lblContractState;
        private System.Windows.Forms.Label lblPayBy;
        private DevExpress.XtraEditors.LookUpEdit cboPayBy;
        private System.Windows.Forms.Label lblCostCenter;
        private DevExpress.XtraEditors.LookUpEdit cboCostCenter;
    }
}
