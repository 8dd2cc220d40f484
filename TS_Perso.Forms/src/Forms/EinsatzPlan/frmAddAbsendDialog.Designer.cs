namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    partial class frmAddAbsendDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddAbsendDialog));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeadDivider = new System.Windows.Forms.LabelWithDivider();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCaption = new System.Windows.Forms.Label();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnSend = new Jalbeno.Framework.Forms.SplitButton();
            this.cmsCreateSend = new System.Windows.Forms.ContextMenuStrip();
            this.tsmiCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsminSendAndCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblFootDivider = new System.Windows.Forms.LabelWithDivider();
            this.cboDescription = new System.Windows.Forms.ComboBox();
            this.lstStatus = new System.Windows.Forms.ListBox();
            this.lstShift = new System.Windows.Forms.ListBox();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblText = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lbl = new System.Windows.Forms.Label();
            this.chkCreateNote = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.lblPerson = new System.Windows.Forms.Label();
            this.cboPerson = new DevExpress.XtraEditors.LookUpEdit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.cmsCreateSend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPerson.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblHeadDivider);
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblCaption);
            this.pnlHeader.Controls.Add(this.pbIcon);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblHeadDivider
            // 
            resources.ApplyResources(this.lblHeadDivider, "lblHeadDivider");
            this.lblHeadDivider.Name = "lblHeadDivider";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.lblCaption.Name = "lblCaption";
            // 
            // pbIcon
            // 
            resources.ApplyResources(this.pbIcon, "pbIcon");
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnSend);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.lblFootDivider);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            // 
            // btnSend
            // 
            this.btnSend.AlwaysShowMenu = false;
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.ContextMenuStrip = this.cmsCreateSend;
            this.btnSend.Name = "btnSend";
            this.btnSend.SplitMenuStrip = this.cmsCreateSend;
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // cmsCreateSend
            // 
            this.cmsCreateSend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCreate,
            this.tsminSendAndCreate});
            this.cmsCreateSend.Name = "cmsCreateSend";
            resources.ApplyResources(this.cmsCreateSend, "cmsCreateSend");
            // 
            // tsmiCreate
            // 
            this.tsmiCreate.Name = "tsmiCreate";
            resources.ApplyResources(this.tsmiCreate, "tsmiCreate");
            this.tsmiCreate.Click += new System.EventHandler(this.tsmiCreate_Click);
            // 
            // tsminSendAndCreate
            // 
            this.tsminSendAndCreate.Name = "tsminSendAndCreate";
            resources.ApplyResources(this.tsminSendAndCreate, "tsminSendAndCreate");
            this.tsminSendAndCreate.Click += new System.EventHandler(this.tsminSendAndCreate_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblFootDivider
            // 
            resources.ApplyResources(this.lblFootDivider, "lblFootDivider");
            this.lblFootDivider.Name = "lblFootDivider";
            // 
            // cboDescription
            // 
            this.cboDescription.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboDescription.FormattingEnabled = true;
            resources.ApplyResources(this.cboDescription, "cboDescription");
            this.cboDescription.Name = "cboDescription";
            // 
            // lstStatus
            // 
            this.lstStatus.FormattingEnabled = true;
            resources.ApplyResources(this.lstStatus, "lstStatus");
            this.lstStatus.Name = "lstStatus";
            // 
            // lstShift
            // 
            resources.ApplyResources(this.lstShift, "lstShift");
            this.lstShift.FormattingEnabled = true;
            this.lstShift.MultiColumn = true;
            this.lstShift.Name = "lstShift";
            this.lstShift.SelectedIndexChanged += new System.EventHandler(this.lstShift_SelectedIndexChanged);
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpEnd, "dtpEnd");
            this.dtpEnd.MaxDate = new System.DateTime(3000, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // dtpStart
            // 
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.MaxDate = new System.DateTime(3000, 1, 1, 0, 0, 0, 0);
            this.dtpStart.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ValueChanged += new System.EventHandler(this.dtpStart_ValueChanged);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lbl
            // 
            resources.ApplyResources(this.lbl, "lbl");
            this.lbl.BackColor = System.Drawing.Color.Gray;
            this.lbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lbl.Name = "lbl";
            // 
            // chkCreateNote
            // 
            resources.ApplyResources(this.chkCreateNote, "chkCreateNote");
            this.chkCreateNote.Checked = true;
            this.chkCreateNote.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateNote.Name = "chkCreateNote";
            this.chkCreateNote.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // lblPerson
            // 
            resources.ApplyResources(this.lblPerson, "lblPerson");
            this.lblPerson.Name = "lblPerson";
            // 
            // cboPerson
            // 
            resources.ApplyResources(this.cboPerson, "cboPerson");
            this.cboPerson.Name = "cboPerson";
            this.cboPerson.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboPerson.Properties.Buttons"))))});
            this.cboPerson.EditValueChanged += new System.EventHandler(this.cboPerson_EditValueChanged);
            // 
            // frmAddAbsendDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cboPerson);
            this.Controls.Add(this.lblPerson);
            this.Controls.Add(this.chkCreateNote);
            this.Controls.Add(this.cboDescription);
            this.Controls.Add(this.lstStatus);
            this.Controls.Add(this.lstShift);
            this.Controls.Add(this.dtpEnd);
            this.Controls.Add(this.dtpStart);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddAbsendDialog";
            this.ShowIcon = false;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAddAbsendDialog_HelpRequested);
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.cmsCreateSend.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboPerson.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.LabelWithDivider lblHeadDivider;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.LabelWithDivider lblFootDivider;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cboDescription;
        private System.Windows.Forms.ListBox lstStatus;
        private System.Windows.Forms.ListBox lstShift;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.CheckBox chkCreateNote;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevExpress.XtraEditors.LookUpEdit cboPerson;
        private System.Windows.Forms.Label lblPerson;
        private Jalbeno.Framework.Forms.SplitButton btnSend;
        private System.Windows.Forms.ContextMenuStrip cmsCreateSend;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreate;
        private System.Windows.Forms.ToolStripMenuItem tsminSendAndCreate;
    }
}
