namespace Jalbeno.Export.Forms
{
    partial class ctrlFtpSettings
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlFtpSettings));
            this.txtFtpPassword = new System.Windows.Forms.TextBox();
            this.txtFtpUser = new System.Windows.Forms.TextBox();
            this.chkFtpUpload = new System.Windows.Forms.CheckBox();
            this.txtFtpPath = new System.Windows.Forms.TextBox();
            this.lblFtpServer = new System.Windows.Forms.Label();
            this.txtFtpServer = new System.Windows.Forms.TextBox();
            this.lblFtpUser = new System.Windows.Forms.Label();
            this.lblFtpPassword = new System.Windows.Forms.Label();
            this.lblFtpDirectory = new System.Windows.Forms.Label();
            this.bsSettings = new System.Windows.Forms.BindingSource();
            this.lblProxy = new System.Windows.Forms.Label();
            this.rbNoProxy = new System.Windows.Forms.RadioButton();
            this.rbUseCustomProxy = new System.Windows.Forms.RadioButton();
            this.txtProxyServer = new System.Windows.Forms.TextBox();
            this.lblProxyServer = new System.Windows.Forms.Label();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.pnlCustomProxySettings = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bsSettings)).BeginInit();
            this.pnlSettings.SuspendLayout();
            this.pnlCustomProxySettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFtpPassword
            // 
            resources.ApplyResources(this.txtFtpPassword, "txtFtpPassword");
            this.txtFtpPassword.Name = "txtFtpPassword";
            // 
            // txtFtpUser
            // 
            resources.ApplyResources(this.txtFtpUser, "txtFtpUser");
            this.txtFtpUser.Name = "txtFtpUser";
            // 
            // chkFtpUpload
            // 
            resources.ApplyResources(this.chkFtpUpload, "chkFtpUpload");
            this.chkFtpUpload.Name = "chkFtpUpload";
            this.chkFtpUpload.UseVisualStyleBackColor = true;
            // 
            // txtFtpPath
            // 
            resources.ApplyResources(this.txtFtpPath, "txtFtpPath");
            this.txtFtpPath.Name = "txtFtpPath";
            // 
            // lblFtpServer
            // 
            resources.ApplyResources(this.lblFtpServer, "lblFtpServer");
            this.lblFtpServer.Name = "lblFtpServer";
            // 
            // txtFtpServer
            // 
            resources.ApplyResources(this.txtFtpServer, "txtFtpServer");
            this.txtFtpServer.Name = "txtFtpServer";
            // 
            // lblFtpUser
            // 
            resources.ApplyResources(this.lblFtpUser, "lblFtpUser");
            this.lblFtpUser.Name = "lblFtpUser";
            // 
            // lblFtpPassword
            // 
            resources.ApplyResources(this.lblFtpPassword, "lblFtpPassword");
            this.lblFtpPassword.Name = "lblFtpPassword";
            // 
            // lblFtpDirectory
            // 
            resources.ApplyResources(this.lblFtpDirectory, "lblFtpDirectory");
            this.lblFtpDirectory.Name = "lblFtpDirectory";
            // 
            // lblProxy
            // 
            resources.ApplyResources(this.lblProxy, "lblProxy");
            this.lblProxy.Name = "lblProxy";
            // 
            // rbNoProxy
            // 
            resources.ApplyResources(this.rbNoProxy, "rbNoProxy");
            this.rbNoProxy.Name = "rbNoProxy";
            this.rbNoProxy.TabStop = true;
            this.rbNoProxy.UseVisualStyleBackColor = true;
            // 
            // rbUseCustomProxy
            // 
            resources.ApplyResources(this.rbUseCustomProxy, "rbUseCustomProxy");
            this.rbUseCustomProxy.Name = "rbUseCustomProxy";
            this.rbUseCustomProxy.TabStop = true;
            this.rbUseCustomProxy.UseVisualStyleBackColor = true;
            // 
            // txtProxyServer
            // 
            resources.ApplyResources(this.txtProxyServer, "txtProxyServer");
            this.txtProxyServer.Name = "txtProxyServer";
            // 
            // lblProxyServer
            // 
            resources.ApplyResources(this.lblProxyServer, "lblProxyServer");
            this.lblProxyServer.Name = "lblProxyServer";
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.pnlCustomProxySettings);
            this.pnlSettings.Controls.Add(this.txtFtpServer);
            this.pnlSettings.Controls.Add(this.lblFtpDirectory);
            this.pnlSettings.Controls.Add(this.lblFtpPassword);
            this.pnlSettings.Controls.Add(this.lblFtpUser);
            this.pnlSettings.Controls.Add(this.lblFtpServer);
            this.pnlSettings.Controls.Add(this.rbUseCustomProxy);
            this.pnlSettings.Controls.Add(this.txtFtpPath);
            this.pnlSettings.Controls.Add(this.txtFtpUser);
            this.pnlSettings.Controls.Add(this.rbNoProxy);
            this.pnlSettings.Controls.Add(this.txtFtpPassword);
            this.pnlSettings.Controls.Add(this.lblProxy);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // pnlCustomProxySettings
            // 
            this.pnlCustomProxySettings.Controls.Add(this.txtProxyServer);
            this.pnlCustomProxySettings.Controls.Add(this.lblProxyServer);
            resources.ApplyResources(this.pnlCustomProxySettings, "pnlCustomProxySettings");
            this.pnlCustomProxySettings.Name = "pnlCustomProxySettings";
            // 
            // ctrlFtpSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSettings);
            this.Controls.Add(this.chkFtpUpload);
            this.MinimumSize = new System.Drawing.Size(360, 169);
            this.Name = "ctrlFtpSettings";
            ((System.ComponentModel.ISupportInitialize)(this.bsSettings)).EndInit();
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            this.pnlCustomProxySettings.ResumeLayout(false);
            this.pnlCustomProxySettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtFtpPassword;
        private System.Windows.Forms.TextBox txtFtpUser;
        private System.Windows.Forms.CheckBox chkFtpUpload;
        private System.Windows.Forms.TextBox txtFtpPath;
        private System.Windows.Forms.Label lblFtpServer;
        private System.Windows.Forms.TextBox txtFtpServer;
        private System.Windows.Forms.Label lblFtpUser;
        private System.Windows.Forms.Label lblFtpPassword;
        private System.Windows.Forms.Label lblFtpDirectory;
        private System.Windows.Forms.BindingSource bsSettings;
        private System.Windows.Forms.Label lblProxy;
        private System.Windows.Forms.RadioButton rbNoProxy;
        private System.Windows.Forms.RadioButton rbUseCustomProxy;
        private System.Windows.Forms.TextBox txtProxyServer;
        private System.Windows.Forms.Label lblProxyServer;
        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Panel pnlCustomProxySettings;
    }
}
