namespace Jalbeno.Kontakt.Forms
{
    partial class frmMailingConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMailingConfig));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMail = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReplyTo = new System.Windows.Forms.TextBox();
            this.lblFrom = new System.Windows.Forms.Label();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.chknotDirect = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSavePW = new System.Windows.Forms.CheckBox();
            this.lblPW = new System.Windows.Forms.Label();
            this.lblBenutzer = new System.Windows.Forms.Label();
            this.txtPW = new System.Windows.Forms.TextBox();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.chkAuth = new System.Windows.Forms.CheckBox();
            this.lblSmtpServer = new System.Windows.Forms.Label();
            this.txtSmtpServer = new System.Windows.Forms.TextBox();
            this.tabFax = new System.Windows.Forms.TabPage();
            this.lblAbsName = new System.Windows.Forms.Label();
            this.txtAbsName = new System.Windows.Forms.TextBox();
            this.lblAbsNr = new System.Windows.Forms.Label();
            this.txtAbsFaxNr = new System.Windows.Forms.TextBox();
            this.lblFaxServer = new System.Windows.Forms.Label();
            this.txtFaxServer = new System.Windows.Forms.TextBox();
            this.tabLetter = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.cmdPathTemplate = new System.Windows.Forms.Button();
            this.cmdPathSave = new System.Windows.Forms.Button();
            this.lblPathTemplate = new System.Windows.Forms.Label();
            this.txtFolderTemplate = new System.Windows.Forms.TextBox();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtFolderSave = new System.Windows.Forms.TextBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.tabMail.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabFax.SuspendLayout();
            this.tabLetter.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabMail);
            this.tabControl1.Controls.Add(this.tabFax);
            this.tabControl1.Controls.Add(this.tabLetter);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabMail
            // 
            this.tabMail.Controls.Add(this.label2);
            this.tabMail.Controls.Add(this.txtReplyTo);
            this.tabMail.Controls.Add(this.lblFrom);
            this.tabMail.Controls.Add(this.txtFrom);
            this.tabMail.Controls.Add(this.chknotDirect);
            this.tabMail.Controls.Add(this.groupBox1);
            this.tabMail.Controls.Add(this.lblSmtpServer);
            this.tabMail.Controls.Add(this.txtSmtpServer);
            resources.ApplyResources(this.tabMail, "tabMail");
            this.tabMail.Name = "tabMail";
            this.tabMail.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtReplyTo
            // 
            resources.ApplyResources(this.txtReplyTo, "txtReplyTo");
            this.txtReplyTo.Name = "txtReplyTo";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // txtFrom
            // 
            resources.ApplyResources(this.txtFrom, "txtFrom");
            this.txtFrom.Name = "txtFrom";
            // 
            // chknotDirect
            // 
            resources.ApplyResources(this.chknotDirect, "chknotDirect");
            this.chknotDirect.Name = "chknotDirect";
            this.chknotDirect.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkSavePW);
            this.groupBox1.Controls.Add(this.lblPW);
            this.groupBox1.Controls.Add(this.lblBenutzer);
            this.groupBox1.Controls.Add(this.txtPW);
            this.groupBox1.Controls.Add(this.txtUser);
            this.groupBox1.Controls.Add(this.chkAuth);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkSavePW
            // 
            resources.ApplyResources(this.chkSavePW, "chkSavePW");
            this.chkSavePW.Name = "chkSavePW";
            this.chkSavePW.UseVisualStyleBackColor = true;
            // 
            // lblPW
            // 
            resources.ApplyResources(this.lblPW, "lblPW");
            this.lblPW.Name = "lblPW";
            // 
            // lblBenutzer
            // 
            resources.ApplyResources(this.lblBenutzer, "lblBenutzer");
            this.lblBenutzer.Name = "lblBenutzer";
            // 
            // txtPW
            // 
            resources.ApplyResources(this.txtPW, "txtPW");
            this.txtPW.Name = "txtPW";
            this.txtPW.UseSystemPasswordChar = true;
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            this.txtUser.TextChanged += new System.EventHandler(this.txtUser_TextChanged);
            // 
            // chkAuth
            // 
            resources.ApplyResources(this.chkAuth, "chkAuth");
            this.chkAuth.BackColor = System.Drawing.SystemColors.Control;
            this.chkAuth.Name = "chkAuth";
            this.chkAuth.UseVisualStyleBackColor = false;
            // 
            // lblSmtpServer
            // 
            resources.ApplyResources(this.lblSmtpServer, "lblSmtpServer");
            this.lblSmtpServer.Name = "lblSmtpServer";
            // 
            // txtSmtpServer
            // 
            resources.ApplyResources(this.txtSmtpServer, "txtSmtpServer");
            this.txtSmtpServer.Name = "txtSmtpServer";
            // 
            // tabFax
            // 
            this.tabFax.Controls.Add(this.lblAbsName);
            this.tabFax.Controls.Add(this.txtAbsName);
            this.tabFax.Controls.Add(this.lblAbsNr);
            this.tabFax.Controls.Add(this.txtAbsFaxNr);
            this.tabFax.Controls.Add(this.lblFaxServer);
            this.tabFax.Controls.Add(this.txtFaxServer);
            resources.ApplyResources(this.tabFax, "tabFax");
            this.tabFax.Name = "tabFax";
            this.tabFax.UseVisualStyleBackColor = true;
            // 
            // lblAbsName
            // 
            resources.ApplyResources(this.lblAbsName, "lblAbsName");
            this.lblAbsName.Name = "lblAbsName";
            // 
            // txtAbsName
            // 
            resources.ApplyResources(this.txtAbsName, "txtAbsName");
            this.txtAbsName.Name = "txtAbsName";
            // 
            // lblAbsNr
            // 
            resources.ApplyResources(this.lblAbsNr, "lblAbsNr");
            this.lblAbsNr.Name = "lblAbsNr";
            // 
            // txtAbsFaxNr
            // 
            resources.ApplyResources(this.txtAbsFaxNr, "txtAbsFaxNr");
            this.txtAbsFaxNr.Name = "txtAbsFaxNr";
            // 
            // lblFaxServer
            // 
            resources.ApplyResources(this.lblFaxServer, "lblFaxServer");
            this.lblFaxServer.Name = "lblFaxServer";
            // 
            // txtFaxServer
            // 
            resources.ApplyResources(this.txtFaxServer, "txtFaxServer");
            this.txtFaxServer.Name = "txtFaxServer";
            // 
            // tabLetter
            // 
            this.tabLetter.Controls.Add(this.groupBox2);
            this.tabLetter.Controls.Add(this.cmdPathTemplate);
            this.tabLetter.Controls.Add(this.cmdPathSave);
            this.tabLetter.Controls.Add(this.lblPathTemplate);
            this.tabLetter.Controls.Add(this.txtFolderTemplate);
            this.tabLetter.Controls.Add(this.lblPath);
            this.tabLetter.Controls.Add(this.txtFolderSave);
            resources.ApplyResources(this.tabLetter, "tabLetter");
            this.tabLetter.Name = "tabLetter";
            this.tabLetter.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.radioButton2);
            this.groupBox2.Controls.Add(this.radioButton1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // cmdPathTemplate
            // 
            resources.ApplyResources(this.cmdPathTemplate, "cmdPathTemplate");
            this.cmdPathTemplate.Name = "cmdPathTemplate";
            this.cmdPathTemplate.UseVisualStyleBackColor = true;
            this.cmdPathTemplate.Click += new System.EventHandler(this.cmdPathTemplate_Click);
            // 
            // cmdPathSave
            // 
            resources.ApplyResources(this.cmdPathSave, "cmdPathSave");
            this.cmdPathSave.Name = "cmdPathSave";
            this.cmdPathSave.UseVisualStyleBackColor = true;
            this.cmdPathSave.Click += new System.EventHandler(this.cmdPathSave_Click);
            // 
            // lblPathTemplate
            // 
            resources.ApplyResources(this.lblPathTemplate, "lblPathTemplate");
            this.lblPathTemplate.Name = "lblPathTemplate";
            // 
            // txtFolderTemplate
            // 
            resources.ApplyResources(this.txtFolderTemplate, "txtFolderTemplate");
            this.txtFolderTemplate.Name = "txtFolderTemplate";
            // 
            // lblPath
            // 
            resources.ApplyResources(this.lblPath, "lblPath");
            this.lblPath.Name = "lblPath";
            // 
            // txtFolderSave
            // 
            resources.ApplyResources(this.txtFolderSave, "txtFolderSave");
            this.txtFolderSave.Name = "txtFolderSave";
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmMailingConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMailingConfig";
            this.Load += new System.EventHandler(this.frmMailingConfig_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMailingConfig_HelpRequested);
            this.tabControl1.ResumeLayout(false);
            this.tabMail.ResumeLayout(false);
            this.tabMail.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabFax.ResumeLayout(false);
            this.tabFax.PerformLayout();
            this.tabLetter.ResumeLayout(false);
            this.tabLetter.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabMail;
        private System.Windows.Forms.TabPage tabFax;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Label lblSmtpServer;
        private System.Windows.Forms.TextBox txtSmtpServer;
        private System.Windows.Forms.TabPage tabLetter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkSavePW;
        private System.Windows.Forms.Label lblPW;
        private System.Windows.Forms.Label lblBenutzer;
        private System.Windows.Forms.TextBox txtPW;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.CheckBox chkAuth;
        private System.Windows.Forms.CheckBox chknotDirect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtReplyTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label lblAbsName;
        private System.Windows.Forms.TextBox txtAbsName;
        private System.Windows.Forms.Label lblAbsNr;
        private System.Windows.Forms.TextBox txtAbsFaxNr;
        private System.Windows.Forms.Label lblFaxServer;
        private System.Windows.Forms.TextBox txtFaxServer;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtFolderSave;
        private System.Windows.Forms.Label lblPathTemplate;
        private System.Windows.Forms.TextBox txtFolderTemplate;
        private System.Windows.Forms.Button cmdPathSave;
        private System.Windows.Forms.Button cmdPathTemplate;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
    }
}
