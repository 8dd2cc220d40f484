namespace ClassLibrary {
    partial class AboutDialog {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.lblSeparator = new System.Windows.Forms.Label();
            this.pbJalbeno = new System.Windows.Forms.PictureBox();
            this.lblContactInformation = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblVersionAndCopyright = new DevExpress.XtraEditors.LabelControl();
            this.lblProductName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbJalbeno)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.BackColor = System.Drawing.Color.Black;
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator.Name = "lblSeparator";
            // 
            // pbJalbeno
            // 
            resources.ApplyResources(this.pbJalbeno, "pbJalbeno");
            this.pbJalbeno.Name = "pbJalbeno";
            this.pbJalbeno.TabStop = false;
            // 
            // lblContactInformation
            // 
            resources.ApplyResources(this.lblContactInformation, "lblContactInformation");
            this.lblContactInformation.Name = "lblContactInformation";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblVersionAndCopyright
            // 
            resources.ApplyResources(this.lblVersionAndCopyright, "lblVersionAndCopyright");
            this.lblVersionAndCopyright.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblVersionAndCopyright.Name = "lblVersionAndCopyright";
            // 
            // lblProductName
            // 
            this.lblProductName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblProductName.Appearance.Font")));
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblProductName.Name = "lblProductName";
            // 
            // AboutDialog
            //
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AboutDialog.Appearance.BackColor"))); 
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblVersionAndCopyright);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblContactInformation);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.pbJalbeno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pbJalbeno)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.PictureBox pbJalbeno;
        private DevExpress.XtraEditors.LabelControl lblContactInformation;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl lblVersionAndCopyright;
        private DevExpress.XtraEditors.LabelControl lblProductName;
    }
}
