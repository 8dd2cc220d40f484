/*
 * Dialog for viewing and editing the mail, fax and letter-folder settings held in a
 * MailConnection. The constructor stores the connection. On Load the form disables the tab pages
 * unless the user has the "Konfigurieren" database role, then LoadSettings copies the connection's
 * values into the controls. OK runs SaveSettings, which writes the controls back into the same
 * object and calls its Save. Both folder buttons share FolderBrowser, and load and save errors go
 * to a lazily resolved IMessageService.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Kontakt.Kom;
using System.IO;
using Common.Logging;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core;
namespace Jalbeno.Kontakt.Forms
{
    public partial class frmMailingConfig : System.Windows.Forms.Form
    {
        MailConnection mc;
        IMessageService m_msgService;

        public frmMailingConfig(MailConnection MailConn)
        {
            InitializeComponent();
            this.mc = MailConn;
        }

        /// <summary>
        /// Only swaps the stored connection; the controls are not refreshed until LoadSettings runs
        /// again, and the next save writes to the new object.
        /// </summary>
        public void GetSettings(MailConnection MailConn)
        {
            this.mc = MailConn;
        }

        public void LoadSettings(MailConnection mc)
        {
            this.txtSmtpServer.Text = mc.SmtpServer;
             
            // These bindings make the user and password boxes follow chkAuth, so unticking
            // authentication greys them out.
            this.txtPW.DataBindings.Add("Enabled", chkAuth, "Checked");
            this.txtUser.DataBindings.Add("Enabled", chkAuth, "Checked");
            
            this.txtFaxServer.DataBindings.Add("Text", mc, "faxServer");
            // A non-empty user means authentication is on; chkSavePW is ticked only if a password
            // was stored too. For example, User "x" with Password "" shows authentication ticked
            // and save-password unticked.
            if (mc.User != String.Empty)
            {
                this.txtUser.Text = mc.User;
                this.txtPW.Text = mc.Password;
                if (mc.Password != String.Empty)
                {
                    this.chkSavePW.Checked = true;
                }
                this.chkAuth.Checked = true;
            }
            else
            {
                this.chkAuth.Checked = false;
            }
            this.txtFrom.Text = mc.FromGlobal;
            this.txtReplyTo.Text = mc.Reply;
            // The checkbox value maps straight onto Direct with no inversion.
            this.chknotDirect.Checked = mc.Direct;
            this.txtFaxServer.Text = mc.FaxServer;
            this.txtAbsFaxNr.Text = mc.FaxAbsNr;
            this.txtAbsName.Text = mc.FaxAbsName;
            this.txtFolderSave.Text = mc.FolderSave;
            this.txtFolderTemplate.Text = mc.FolderTemplate;
        }

        /// <summary>
        /// Resolved on first use and cached for the life of the form.
        /// </summary>
        private IMessageService MessageService
        {
            get
            {
                if (m_msgService == null)
                    m_msgService = Dependency.Resolve<IMessageService>();
                return m_msgService;
            }
        }

        private void SaveSettings()
        {
            try
            {
                mc.SmtpServer = this.txtSmtpServer.Text;
                // Without authentication both credentials are cleared. With authentication but
                // without save-password, the user is kept and the password is blanked. That blank
                // password is what the next LoadSettings sees.
                if (this.chkAuth.Checked)
                {
                    mc.User = this.txtUser.Text;
                    if (this.chkSavePW.Checked)
                    {
                        mc.Password = this.txtPW.Text;
                    }
                    else
                    {
                        mc.Password = string.Empty;
                    }
                }
                else
                {
                    mc.Password = string.Empty;
                    mc.User = string.Empty;
                }
                mc.FromGlobal = this.txtFrom.Text;
                mc.Reply = this.txtReplyTo.Text;
                mc.Direct = this.chknotDirect.Checked;
                mc.FaxServer = this.txtFaxServer.Text;
                mc.FaxAbsNr = this.txtAbsFaxNr.Text;
                mc.FaxAbsName = this.txtAbsName.Text;
                mc.FolderSave = this.txtFolderSave.Text;
                mc.FolderTemplate = this.txtFolderTemplate.Text;
                // Runs only after every field has been copied, so a partial read of the controls
                // is never persisted.
                mc.Save();
            }

            catch (Exception ex)
            {
                ILog log = Dependency.Resolve<ILog>();
                log.Error(m => m("Unknown Error"), ex);
                MessageService.ShowError(ex);
            }
        }

        private void frmMailingConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // Only the tab control is disabled; OK stays usable and would write back the
                // values as loaded.
                if ((Jalbeno.DataClasses.Security.ts_Security.IsMemberInDatabaseRole("Konfigurieren") == false))
                {
                    this.tabControl1.Enabled = false;
                }
                LoadSettings(mc);
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex);  
            }
        }
 
        private void cmdOK_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// opens folderbrowser dialog
        /// </summary>
        /// <param name="t"></param>
        private void FolderBrowser(TextBox t)
        {
            // Starts browsing from the box's path if that directory exists, otherwise from the
            // temp folder.
            if (t.Text.Length == 0)
            {
                folderBrowserDialog.SelectedPath = System.IO.Path.GetTempPath();
            }
            else
            {
                if (System.IO.Directory.Exists(t.Text))
                {
                    folderBrowserDialog.SelectedPath = t.Text;
                }
                else
                {
                    folderBrowserDialog.SelectedPath = System.IO.Path.GetTempPath();
                }
            }
            // The dialog result is ignored, so cancelling still writes the start path into the
            // box; an empty box then ends up holding the temp path.
            folderBrowserDialog.ShowDialog();
            t.Text = folderBrowserDialog.SelectedPath;
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cmdPathSave_Click(object sender, EventArgs e)
        {
            FolderBrowser(txtFolderSave);
        }

        private void cmdPathTemplate_Click(object sender, EventArgs e)
        {
            FolderBrowser(txtFolderTemplate);
        }

        private void txtUser_TextChanged(object sender, EventArgs e)
        {

        }

        [Localizable(false)]
        private void frmMailingConfig_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // The topic name is built from the form's Name, giving "frmMailingConfig.htm".
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }
    }
}
