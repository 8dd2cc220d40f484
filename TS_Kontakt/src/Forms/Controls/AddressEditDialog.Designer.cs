namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class AddressEditDialog
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager _resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressEditDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnClear = new System.Windows.Forms.ToolStripButton();
            this.cmdSetToFirst = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.lblLastModified = new System.Windows.Forms.ToolStripLabel();
            this.lblUserModified = new System.Windows.Forms.ToolStripLabel();
            this.bsAddress = new System.Windows.Forms.BindingSource();
            this.txtAdressName = new System.Windows.Forms.TextBox();
            this.lblAdressName = new System.Windows.Forms.Label();
			this.chkIsSecret = new System.Windows.Forms.CheckBox();
			this.ctrl_Anschrift1 = new Jalbeno.Kontakt.Forms.Controls.ctrl_Anschrift();
			this.pbIsSecret = new System.Windows.Forms.PictureBox();
			this.toolStrip1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIsSecret)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			_resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			_resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDelete,
            this.btnClear,
            this.cmdSetToFirst});
			_resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			// 
			// btnDelete
			// 
			_resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnClear
			// 
			this.btnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			_resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// cmdSetToFirst
			// 
			this.cmdSetToFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			_resources.ApplyResources(this.cmdSetToFirst, "cmdSetToFirst");
			this.cmdSetToFirst.Name = "cmdSetToFirst";
			this.cmdSetToFirst.Click += new System.EventHandler(this.cmdSetToFirst_Click);
			// 
			// toolStrip2
			// 
			_resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLastModified,
            this.lblUserModified});
			this.toolStrip2.Name = "toolStrip2";
			// 
			// lblLastModified
			// 
			this.lblLastModified.Name = "lblLastModified";
			_resources.ApplyResources(this.lblLastModified, "lblLastModified");
			// 
			// lblUserModified
			// 
			this.lblUserModified.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.lblUserModified.Name = "lblUserModified";
			_resources.ApplyResources(this.lblUserModified, "lblUserModified");
			// 
			// txtAdressName
			// 
			_resources.ApplyResources(this.txtAdressName, "txtAdressName");
			this.txtAdressName.Name = "txtAdressName";
			// 
			// lblAdressName
			// 
			_resources.ApplyResources(this.lblAdressName, "lblAdressName");
			this.lblAdressName.Name = "lblAdressName";
			// 
			// chkIsSecret
			// 
			_resources.ApplyResources(this.chkIsSecret, "chkIsSecret");
			this.chkIsSecret.Name = "chkIsSecret";
			this.chkIsSecret.UseVisualStyleBackColor = true;
			this.chkIsSecret.CheckedChanged += new System.EventHandler(this.chkIsSecret_CheckedChanged);
			// 
			// ctrl_Anschrift1
			// 
			_resources.ApplyResources(this.ctrl_Anschrift1, "ctrl_Anschrift1");
			this.ctrl_Anschrift1.BackColor = System.Drawing.SystemColors.Control;
			this.ctrl_Anschrift1.Name = "ctrl_Anschrift1";
			// 
			// pbIsSecret
			// 
			_resources.ApplyResources(this.pbIsSecret, "pbIsSecret");
			this.pbIsSecret.Name = "pbIsSecret";
			this.pbIsSecret.TabStop = false;
			// 
			// AddressEditDialog
			// 
			this.AcceptButton = this.btnOK;
			_resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.pbIsSecret);
			this.Controls.Add(this.chkIsSecret);
			this.Controls.Add(this.txtAdressName);
			this.Controls.Add(this.lblAdressName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.toolStrip2);
			this.Controls.Add(this.ctrl_Anschrift1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AddressEditDialog";
			this.ShowInTaskbar = false;
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbIsSecret)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnClear;
        private ctrl_Anschrift ctrl_Anschrift1;
        private System.Windows.Forms.ToolStripButton cmdSetToFirst;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel lblLastModified;
        private System.Windows.Forms.ToolStripLabel lblUserModified;
        private System.Windows.Forms.BindingSource bsAddress;
        private System.Windows.Forms.TextBox txtAdressName;
        private System.Windows.Forms.Label lblAdressName;
		private System.Windows.Forms.CheckBox chkIsSecret;
		private System.Windows.Forms.PictureBox pbIsSecret;
    }
}
