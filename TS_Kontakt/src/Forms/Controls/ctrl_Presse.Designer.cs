namespace Jalbeno.Kontakt.Forms.Controls
{
    partial class ctrl_Presse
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrl_Presse));
            this.txtBiography = new System.Windows.Forms.TextBox();
            this.txtBiographyEnglish = new System.Windows.Forms.TextBox();
            this.lblBiography = new System.Windows.Forms.Label();
            this.lblBiographyEnglish = new System.Windows.Forms.Label();
            this.bindingSource = new System.Windows.Forms.BindingSource();
            this.chkPublishInWebAdditionally = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // txtBiography
            // 
            resources.ApplyResources(this.txtBiography, "txtBiography");
            this.txtBiography.Name = "txtBiography";
            // 
            // txtBiographyEnglish
            // 
            resources.ApplyResources(this.txtBiographyEnglish, "txtBiographyEnglish");
            this.txtBiographyEnglish.Name = "txtBiographyEnglish";
            // 
            // lblBiography
            // 
            resources.ApplyResources(this.lblBiography, "lblBiography");
            this.lblBiography.Name = "lblBiography";
            // 
            // lblBiographyEnglish
            // 
            resources.ApplyResources(this.lblBiographyEnglish, "lblBiographyEnglish");
            this.lblBiographyEnglish.Name = "lblBiographyEnglish";
            // 
            // chkPublishInWebAdditionally
            // 
            resources.ApplyResources(this.chkPublishInWebAdditionally, "chkPublishInWebAdditionally");
            this.chkPublishInWebAdditionally.Name = "chkPublishInWebAdditionally";
            this.chkPublishInWebAdditionally.UseVisualStyleBackColor = true;
            // 
            // ctrl_Presse
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkPublishInWebAdditionally);
            this.Controls.Add(this.lblBiographyEnglish);
            this.Controls.Add(this.lblBiography);
            this.Controls.Add(this.txtBiographyEnglish);
            this.Controls.Add(this.txtBiography);
            this.Name = "ctrl_Presse";
            this.Load += new System.EventHandler(this.ctrl_Presse_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBiography;
        private System.Windows.Forms.TextBox txtBiographyEnglish;
        private System.Windows.Forms.Label lblBiography;
        private System.Windows.Forms.Label lblBiographyEnglish;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.CheckBox chkPublishInWebAdditionally;
    }
}
