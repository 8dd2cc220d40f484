namespace Jalbeno.Perso.Forms
{
    partial class frmZeitkontenMonatDetails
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZeitkontenMonatDetails));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSaveClose = new System.Windows.Forms.ToolStripButton();
            this.cboContract = new DevExpress.XtraEditors.LookUpEdit();
            this.lblContract = new System.Windows.Forms.Label();
            this.cboTimeAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.lblkw = new System.Windows.Forms.Label();
            this.lblKonto = new System.Windows.Forms.Label();
            this.lblWert = new System.Windows.Forms.Label();
            this.txtWert = new System.Windows.Forms.TextBox();
            this.kwMonthPicker2 = new Jalbeno.Framework.Forms.KWMonthPicker();
            this.txtNote = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblzmType = new System.Windows.Forms.Label();
            this.chkIsManualEntry = new System.Windows.Forms.CheckBox();
            this.cboZmType = new DevExpress.XtraEditors.LookUpEdit();
            this.bsData = new System.Windows.Forms.BindingSource(this.components);
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboZmType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSaveClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // tsbSaveClose
            // 
            resources.ApplyResources(this.tsbSaveClose, "tsbSaveClose");
            this.tsbSaveClose.Name = "tsbSaveClose";
            this.tsbSaveClose.Click += new System.EventHandler(this.tsbSaveClose_Click);
            // 
            // lblContract
            // 
            resources.ApplyResources(this.lblContract, "lblContract");
            this.lblContract.Name = "lblContract";
            // 
            // lblkw
            // 
            resources.ApplyResources(this.lblkw, "lblkw");
            this.lblkw.Name = "lblkw";
            // 
            // lblKonto
            // 
            resources.ApplyResources(this.lblKonto, "lblKonto");
            this.lblKonto.Name = "lblKonto";
            // 
            // lblWert
            // 
            resources.ApplyResources(this.lblWert, "lblWert");
            this.lblWert.Name = "lblWert";
            // 
            // txtWert
            // 
            resources.ApplyResources(this.txtWert, "txtWert");
            this.txtWert.Name = "txtWert";
            // 
            // kwMonthPicker2
            // 
            this.kwMonthPicker2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.kwMonthPicker2, "kwMonthPicker2");
            this.kwMonthPicker2.Name = "kwMonthPicker2";
            this.kwMonthPicker2.TimeUnit = Jalbeno.Framework.Forms.KWMonthPicker.eTimeUnit.Month;
            this.kwMonthPicker2.Value = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            // 
            // txtNote
            // 
            resources.ApplyResources(this.txtNote, "txtNote");
            this.txtNote.Name = "txtNote";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblzmType
            // 
            resources.ApplyResources(this.lblzmType, "lblzmType");
            this.lblzmType.Name = "lblzmType";
            // 
            // chkIsManualEntry
            // 
            resources.ApplyResources(this.chkIsManualEntry, "chkIsManualEntry");
            this.chkIsManualEntry.Name = "chkIsManualEntry";
            this.chkIsManualEntry.UseVisualStyleBackColor = true;
            // 
            // cboContract
            // 
            resources.ApplyResources(this.cboContract, "cboContract");
            this.cboContract.Name = "cboContract";
            this.cboContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboContract.Properties.Buttons"))))});
            // 
            // cboTimeAccount
            // 
            resources.ApplyResources(this.cboTimeAccount, "cboTimeAccount");
            this.cboTimeAccount.Name = "cboTimeAccount";
            this.cboTimeAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboTimeAccount.Properties.Buttons"))))});
            // 
            // cboZmType
            // 
            resources.ApplyResources(this.cboZmType, "cboZmType");
            this.cboZmType.Name = "cboZmType";
            this.cboZmType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboZmType.Properties.Buttons"))))});
            // 
            // frmZeitkontenMonatDetails
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboZmType);
            this.Controls.Add(this.cboTimeAccount);
            this.Controls.Add(this.cboContract);
            this.Controls.Add(this.chkIsManualEntry);
            this.Controls.Add(this.lblzmType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtNote);
            this.Controls.Add(this.txtWert);
            this.Controls.Add(this.lblWert);
            this.Controls.Add(this.kwMonthPicker2);
            this.Controls.Add(this.lblKonto);
            this.Controls.Add(this.lblkw);
            this.Controls.Add(this.lblContract);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmZeitkontenMonatDetails";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmZeitkontenMonatDetails_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTimeAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboZmType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSaveClose;
        private DevExpress.XtraEditors.LookUpEdit cboContract;
        private System.Windows.Forms.Label lblContract;
        private DevExpress.XtraEditors.LookUpEdit cboTimeAccount;
        private System.Windows.Forms.Label lblkw;
        private System.Windows.Forms.Label lblKonto;
        private Framework.Forms.KWMonthPicker kwMonthPicker2;
        private System.Windows.Forms.Label lblWert;
        private System.Windows.Forms.TextBox txtWert;
        private System.Windows.Forms.TextBox txtNote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblzmType;
        private System.Windows.Forms.CheckBox chkIsManualEntry;
        private System.Windows.Forms.BindingSource bsData;
        private DevExpress.XtraEditors.LookUpEdit cboZmType;
    }
}
