/*
 * Drives a bulk send to a set of contacts by e-mail, fax and mail-merged letter, with the actual
 * sending done by a Mailing object built over a MailConnection. Load creates the connection and
 * the Mailing object from the contact array. The check boxes and text fields then push settings
 * into that object, and each CheckMail, CheckFax and CheckLetter validates one channel and flags
 * it on. cmdOK_Click runs those checks in order, starts the Word mail merge, calls Send and shows
 * the counts. A flag records whether the merge data file was generated, so it is rebuilt after the
 * recipient channels or extra attributes change and deleted when the view closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using Common.Logging;

using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;

using Jalbeno.Core;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms.Regions;

using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Kontakt.Forms
{
    public partial class frmMailing : ViewBase, IConfigurable<IViewConfiguration>
    {
        #region "Eingabe Vars"
        /// <summary>
        /// Path of the text file written by CheckFax when the fax is sent as plain text; DelTempFax
        /// removes it again.
        /// </summary>
        private string sTempFaxfile = string.Empty;
        private ts_DataPersonal[] m_dataP;
        /// <summary>
        /// The contacts to send to. DataP must be set before the form loads, because Load hands the
        /// array to the Mailing object once through init.
        /// </summary>
        public ts_DataPersonal[] DataP
        {
            get { return m_dataP; }
            set
            {
                // Es muss ein Array sein
                if (value == null || value.Length == 0)
                {
                    // A null or empty array disables every channel tab and keeps the previously
                    // stored array.
                    tab.Enabled = false;
                    return;
                }

                m_dataP = value;
            }
        }
        /// <summary>
        /// The search form that opened this view; it receives the contacts that were returned by
        /// Send and is told to refresh its letter list on close.
        /// </summary>
        frmPersSuche PersSuche;
        public frmPersSuche Suchformular
        {
            get { return PersSuche; }
            set { PersSuche = value; }
        }
        #endregion
        #region "Vars"
        /// <summary>
        /// Mail and fax server settings, shared by reference with the Mailing object and the
        /// configuration dialog.
        /// </summary>
        Kom.MailConnection m_mc;
        Kom.Mailing m_mailingM;
        /// <summary>
        /// True once Data2Rtf has produced the mail-merge data file for the current selection;
        /// reset by any channel or extra-attribute change so NewOpen rebuilds it.
        /// </summary>
        bool rtfSourceErstellt;

        IMessageService m_messageService;
        readonly ILog m_log;
        #endregion
        #region "Ereignisse"

        public frmMailing(IMessageService messageService, ILog log)
        {
            m_messageService = messageService;
            m_log = log;
            InitializeComponent();
        }

        private void frmMailing_Load(object sender, EventArgs e)
        {
            
            // A fresh connection object is created each time the form loads, so all server
            // settings come from wherever MailConnection reads them.
            m_mc = new Kontakt.Kom.MailConnection();   
            
            
            if (Jalbeno.DataClasses.Global.ts_evt.Security.User.PersObject != null)
            {
                // Prefills the sender option with the logged-in user's own address when the user
                // has a person record.
                txtMailEigene.Text = Jalbeno.DataClasses.Global.ts_evt.Security.User.PersObject.Mail;
            }
            txtMailGlobal.Text = m_mc.FromGlobal;

            // Vor Windows 2000 kein Versand per Fax möglich
            if ((Environment.OSVersion.Version.Major < 5))
                chkFax.Enabled = false;
            
            // Without an own address that option can't be chosen, so the global sender address is
            // selected instead.
            if (txtMailEigene.Text.Length > 0)
            {
                opMailEigene.Checked = true;
            }
            else
            {
                opMailEigene.Enabled = false;
                opMailGlobal.Checked = true;
            }
            
            // Instanz der Applicationen erstellen
            init();
            
            // zuweisen der Gültigkeit für die jeweilige Option(en)
            tabMail.DataBindings.Add("Enabled", chkMail, "Checked");
            // Data bindings keep each tab's Enabled state in step with its check box, so a tab is
            // only editable while its channel is selected.
            tabFax.DataBindings.Add("Enabled", chkFax, "Checked");
            // The letter tab follows chkenabled, which the letter and fax-as-letter handlers set
            // to the OR of both boxes.
            tabLetter.DataBindings.Add("Enabled", chkenabled, "Checked");

            // Offers every extra attribute type of the active connection for inclusion in the
            // merge data.
            clbZusatzmerkmale.Items.AddRange(new ts_DataPersZusatzTyp_C(Jalbeno.DataClasses.Global.ts_evt.aktConnection).ToArray());

            // Placeholder names that comboBox1_SelectedIndexChanged inserts into the body in
            // square brackets.
            comboBox1.Items.AddRange(new string[] { "lastname","firstname","mailingadress","academictitle","addresssalutation","fullsalutation","lettersalutation" });
        }
        
        private void init()
        {
            // Must run after m_mc exists, since the Mailing object keeps a reference to it.
            m_mailingM = new Kontakt.Kom.Mailing(DataP, m_mc);
        }
        private void cmdConfig_Click(object sender, System.EventArgs e)
        {
            // The dialog edits m_mc in place. The Mailing object is reassigned afterwards and the
            // global sender field refreshed so both reflect the new settings.
            frmMailingConfig f = new frmMailingConfig(m_mc);
            f.ShowDialog();
            // Mail-Konfig aktualisieren
            m_mailingM.Mail_Connection = m_mc;
            txtMailGlobal.Text = m_mc.FromGlobal;
        }
        /// <summary>
        /// Validates the e-mail settings and form fields, copies them into the Mailing object and
        /// turns mail on. It returns false after showing an error on the first problem.
        /// </summary>
        private bool CheckMail()
        {
            if ((m_mailingM.Mail_Connection.SmtpServer == string.Empty))
            {
                m_messageService.ShowError(frmMailing_SR.MailserverMissing_Message);
                return false;
            }
            // The sender address comes from whichever radio option is selected.
            if ((opMailGlobal.Checked))
            {
                m_mailingM.Mail_Connection.From = txtMailGlobal.Text;
            }
            else
            {
                m_mailingM.Mail_Connection.From = txtMailEigene.Text;
            }
            if ((m_mailingM.Mail_Connection.From == string.Empty))
            {

                m_messageService.ShowError(frmMailing_SR.FromEmail_Missing);
                return false;
            }
            // A user name without a stored or previously entered password triggers a prompt. The
            // answer goes into PasswordTmp so it is not written to the saved settings.
            if ((m_mailingM.Mail_Connection.User != string.Empty && m_mailingM.Mail_Connection.Password == string.Empty && m_mailingM.Mail_Connection.PasswordTmp == string.Empty))
            {
                InputBox f = new InputBox(string.Empty, frmMailing_SR.InsertPassword_Message, frmMailing_SR.InsertPassword_Caption, 99, true);

                f.ShowDialog();
                if ((f.DialogResult == DialogResult.Cancel))
                {
                    return false;
                }
                m_mailingM.Mail_Connection.PasswordTmp = f.TextValue;
            }

            // A failed connection test clears the temporary password, so the next attempt prompts
            // again.
            if (!m_mailingM.MailOK())
            {
                m_messageService.ShowError(frmMailing_SR.ConnectingMailserverFailed);
                m_mailingM.Mail_Connection.PasswordTmp = string.Empty;
                return false;
            }

            if ((txtBetreff.Text.Length == 0))
            {
                m_messageService.ShowError(frmMailing_SR.SubjectMissing_Message);
                return false;
            }
            if ((txtBody.Text.Length == 0))
            {
                m_messageService.ShowError(frmMailing_SR.ContentMissing_Message);
                return false;
            }
            m_mailingM.Body = txtBody.Text;
            m_mailingM.Subject = txtBetreff.Text;
            m_mailingM.MailFile = txtMailFile.Text;


            m_mailingM.Mailen = true;
            return true;
        }
        /// <summary>
        /// Deletes the temporary fax file under the same condition CheckFax used to create it: text
        /// mode with a subject or body present.
        /// </summary>
        private void DelTempFax()
        {
            // Wenn als Text versendet wird und eine TempFax gemacht wurde dann löschen
            if ((opFaxText.Checked))
            {
                if (((txtBody.Text.Length > 0) || (txtBetreff.Text.Length > 0)))
                {
                    if (File.Exists(sTempFaxfile))
                    {
                        File.Delete(sTempFaxfile);
                    }
                }
            }
        }
        /// <summary>
        /// Tests the fax server, then chooses what to fax: in text mode a temporary file built from
        /// subject and body, otherwise the file chosen by the user. It turns fax on only if both
        /// steps succeed.
        /// </summary>
        private bool CheckFax()
        {
            if (!m_mailingM.FaxOK())
            {
                m_messageService.ShowError(frmMailing_SR.ConnectingFaxserverFailed);
                return false;
            }
            if ((opFaxText.Checked))
            {
                if (((txtBetreff.Text.Length > 0) || (txtBody.Text.Length > 0)))
                {
                    // GetTempFileName returns a path ending in ".tmp". Dropping its last three
                    // characters and appending "txt" turns, for example, "tmp1A2B.tmp" into
                    // "tmp1A2B.txt".
                    sTempFaxfile = Path.GetTempFileName();
                    // Dateiendung .tmp ist normal nicht bekannt deshalb eine andere Endung angeben
                    sTempFaxfile = sTempFaxfile.Substring(0, sTempFaxfile.Length - 3) + "txt";
                    // Writes the subject, a blank line and the body in the system's default ANSI
                    // encoding, overwriting any existing file.
                    StreamWriter ss = new StreamWriter(sTempFaxfile, false, Encoding.Default);

                    ss.Write(txtBetreff.Text + Environment.NewLine + Environment.NewLine + txtBody.Text);
                    
                    ss.Close();
                    m_mailingM.FaxFile = sTempFaxfile;
                }
                else
                {
                    m_messageService.ShowError(frmMailing_SR.ContentMissing_Message);
                    return false;
                }
            }
            else
            {
                if (txtFaxFile.Text.Length > 0)
                {
                    m_mailingM.FaxFile = txtFaxFile.Text;
                }
                else
                {
                    m_messageService.ShowError(frmMailing_SR.FileToFaxMissing_Message);
                    return false;
                }
            }
            m_mailingM.Faxen = true;
            return true;
        }
        /// <summary>
        /// Requires an existing letter file with at least one merge field. It then flags letters on
        /// and links the merge data to the document without creating a new one.
        /// </summary>
        private bool CheckLetter()
        {
            // Letter
            if (!(File.Exists(txtLetterFile.Text)))
            {
                m_messageService.ShowError(frmMailing_SR.LetterForMailMergeMissing_Message);
                return false;
            }
            // When the Word instance is not running, the letter is opened in it first, so
            // MailMergeCount works on that document.
            if (m_mailingM.Word == null || !(m_mailingM.Word.IsAlive()))
            {
                m_mailingM.Word.OpenDocument(txtLetterFile.Text);
            }
            if (m_mailingM.Word.MailMergeCount() == 0)
            {
                m_messageService.ShowError(frmMailing_SR.MailMergeFieldsMissing_Message);
                // Brings Word to the front so the user can add merge fields to the letter.
                m_mailingM.Word.Activate();
                return false;
            }
            m_mailingM.Letter = true;
            m_mailingM.LetterVerbinden(false);

            return true;
        }
        /// <summary>
        /// Runs the whole send. Each enabled channel is checked in order and the first failure
        /// aborts, the mail merge is started, Send is called and the results are shown. Any
        /// unexpected exception is logged and reported.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if ((txtBetreff.Text.Length == 0))
                {
                    m_messageService.ShowError(frmMailing_SR.SubjectMissing_Message);
                    return;
                }

                if (chkMail.Checked)
                {
                    if (!CheckMail())
                    {
                        return;
                    }
                }
                // When faxes go out as letters, the fax channel's own checks are skipped and the
                // letter checks below cover it.
                if (!chkFaxIstLetter.Checked)
                {
                    if (chkFax.Checked)
                    {
                        if (!(CheckFax()))
                        {
                            return;
                        }
                    }
                }
                if ((chkLetter.Checked || chkFaxIstLetter.Checked))
                {
                    if (!(CheckLetter()))
                    {
                        return;
                    }
                }
                if (chkLetter.Checked || chkFaxIstLetter.Checked)
                {
                    // Takes the last three characters of the letter path. For example, "Brief.DOT"
                    // yields "DOT", which lower-cases to "dot" and is refused, because merging
                    // into a Word template is not allowed.
                    string dotFile = txtLetterFile.Text.Substring(txtLetterFile.Text.Length - 3, 3);
                    if ((dotFile.ToLower() == "dot"))
                    {
                        m_messageService.ShowError(frmMailing_SR.MailMergeToTemplatesError_Message);
                        return;
                    }
                }

                // Seriendruck
                try
                {
                    if (chkLetter.Checked || chkFaxIstLetter.Checked)
                    {
                        // The merge runs before Send, and its own catch returns early so nothing
                        // is sent when the merge fails.
                        m_mailingM.Word.SerienDruckStarten();
                    }
                }
                catch (Exception ex)
                {
                    m_log.Error(m => m(frmMailing_SR.ExecutingMailMergeFailed_Message), ex);
                    m_messageService.ShowError(frmMailing_SR.ExecutingMailMergeFailed_Message, ex);
                    return;
                }


                int mail_faxen = 0;
                int rest = 0;
                int letter = 0;
                m_mailingM.Subject = txtBetreff.Text;
                m_mailingM.Body = txtBody.Text;
                // Send fills the three counters through out parameters and returns a list of
                // contacts, which are shown in the read-only result boxes below.
                ArrayList alData_ok = m_mailingM.Send(out mail_faxen, out letter, out rest);
                txtgesendeteFax.Text = letter.ToString();
                txtgesendeteLetter.Text = rest.ToString();
                txtgesendeteMail.Text = mail_faxen.ToString();
                txtgesendeteRest.Text = alData_ok.Count.ToString();
                ts_DataPersonal[] ts_DataP_ok;
                int iI;
                // The returned contacts are copied into a typed array and, if the user agrees,
                // become the search form's data source.
                if ((alData_ok.Count > 0))
                {
                    // Als Array übergeben

                    ts_DataP_ok = new ts_DataPersonal[alData_ok.Count];
                    for (iI = 0; (iI < alData_ok.Count); iI++)
                    {
                        ts_DataP_ok[iI] = (ts_DataPersonal)alData_ok[iI];
                    }
                    if ((m_messageService.AskYesNoQuestion(frmMailing_SR.ShowContactsWhereSendingImpossible_Message) == Jalbeno.Core.MessageServiceResult.Yes))
                    {
                        Suchformular.DataSource = ts_DataP_ok;
                    }

                }

                // After one run the OK button is disabled and Cancel becomes Close, so the same
                // mailing can't be sent twice from this form.
                cmdOK.Text = frmMailing_SR.AlreadyDone;
                cmdOK.Enabled = false;
                cmdCancel.Text = frmMailing_SR.Close;

                DelTempFax();
            }
            catch (Exception ex)
            {
                m_log.Error(m => m(frmMailing_SR.MailMergeFailed_Message), ex);
                m_messageService.ShowError(frmMailing_SR.MailMergeFailed_Message, ex);
            }
        }

        /// <summary>
        /// Shared by the mail, fax and letter file boxes. An empty box is accepted, but a path to a
        /// missing file keeps focus in the box and shows an error.
        /// </summary>
        private void File_Validating(object sender, CancelEventArgs e)
        {
            string path = ((TextBox)sender).Text;

            if (path.Length > 0 && !File.Exists(path))
            {
                e.Cancel = true;
                m_messageService.ShowError(string.Format(frmMailing_SR.InvalidFileName, path));
            }
        }

        private void chkLetter_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps chkenabled, and through its binding the letter tab, on while either letter
            // option is checked.
            chkenabled.Checked = chkLetter.Checked || chkFaxIstLetter.Checked;

            rtfSourceErstellt = false;

            m_mailingM.Letter = chkLetter.Checked;
        }

        private void chkMail_CheckedChanged(object sender, EventArgs e)
        {
            m_mailingM.Mailen = chkMail.Checked;

            rtfSourceErstellt = false;
        }

        private void chkFax_CheckedChanged(object sender, EventArgs e)
        {
            m_mailingM.Faxen = chkFax.Checked;

            rtfSourceErstellt = false;
        }

        /// <summary>
        /// Before closing, tells the search form to refresh its letter list and drops the reference
        /// to it. It also deletes the generated merge data file if this form created it; delete
        /// errors are ignored so closing continues.
        /// </summary>
        public override bool CloseView(bool force)
        {
            if (PersSuche != null)
            {
                this.Suchformular.InitCboSerienbrief();
                PersSuche = null;
            }

            if (this.rtfSourceErstellt && m_mailingM.LetterSourceFile.Length > 0 && File.Exists(m_mailingM.LetterSourceFile))
            {
                try
                {
                    File.Delete(m_mailingM.LetterSourceFile);
                }
                catch
                {
                }
            }

            return base.CloseView(force);
        }

        private void cmdMailFile_Click(object sender, EventArgs e)
        {
            if (txtMailFile.Text.Length > 0)
            {
                openFileDialog.FileName = txtMailFile.Text;
            }
            // The dialog starts at the current path when one is entered.
            openFileDialog.ShowDialog();
            txtMailFile.Text = openFileDialog.FileName;
        }

        /// <summary>
        /// Runs the full mail validation, including the server connection test, before sending a
        /// single test mail.
        /// </summary>
        private void cmdTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (!CheckMail())
                {
                    return;
                }
                m_mailingM.SendTestMail();
            }
            catch (Exception ex)
            {
                m_log.Error(m => m(frmMailing_SR.MailMergeFailed_Message), ex);
                m_messageService.ShowError(frmMailing_SR.MailMergeFailed_Message, ex);
            }
        }

        /// <summary>
        /// The temporary text file is built by CheckFax and removed straight after the test fax.
        /// </summary>
        private void cmdTestFax_Click(object sender, EventArgs e)
        {
            if (!CheckFax())
            {
                return;
            }
            m_mailingM.SendTestFax();
            // wieder löschen
            DelTempFax();
        }
        /// <summary>
        /// Validates the letter and links the data, then starts the mail merge in Word without
        /// sending anything.
        /// </summary>
        private void cmdTestLetter_Click(object sender, EventArgs e)
        {
            if (!CheckLetter())
            {
                return;
            }
            m_mailingM.Word.SerienDruckStarten();
        }
        
        private void cmdFaxFile_Click(object sender, EventArgs e)
        {
            if (txtFaxFile.Text.Length > 0)
            {
                openFileDialog.FileName = txtFaxFile.Text;
            }
            openFileDialog.ShowDialog();
            txtFaxFile.Text = openFileDialog.FileName;
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            Close(false);
        }
        private void chkFaxIstLetter_CheckedChanged(object sender, EventArgs e)
        {
            rtfSourceErstellt = false;
            chkenabled.Checked = chkLetter.Checked || chkFaxIstLetter.Checked;

            // Tells the Mailing object to send faxes as letters; the letter tab is enabled for
            // this case too.
            m_mailingM.FaxenISTletter = chkFaxIstLetter.Checked;
        }
        /// <summary>
        /// Keeps focus in the global sender box until ts_String.IsEmail accepts its text.
        /// </summary>
        private void txtMailGlobal_Validating(object sender, CancelEventArgs e)
        {
            if ((!ts_String.IsEmail(txtMailGlobal.Text)))
            {
                e.Cancel = true;
                m_messageService.ShowError(string.Format(frmMailing_SR.InvalidEmail, txtMailGlobal.Text));
            }
        }
        private void button1_Click_1(System.Object sender, System.EventArgs e)
        {
            //NEU
            NewOpen(true);
        }
        /// <summary>
        /// Creates (fNew true) or opens (fNew false) the Word letter for the merge. It first builds
        /// the merge data once, then asks the user for a source file. A template or any file chosen
        /// in "new" mode is cloned into a document the user saves under a new name; otherwise the
        /// chosen document is opened in place. The document is then linked to the data, saved as a
        /// Word document and brought to the front.
        /// </summary>
        private void NewOpen(bool fNew)
        {
            string tmplFile = string.Empty;
            try
            {
                if (!this.rtfSourceErstellt)
                {
                    
                    // Kopie der Quelle erstellen und dieses dann verwenden
                    this.Cursor = Cursors.WaitCursor;
                    // The flag is set even when Data2Rtf reports no data, so no rebuild happens
                    // until a channel or attribute change resets it.
                    if (!(m_mailingM.Data2Rtf()))
                    {
                        m_messageService.ShowError(frmMailing_SR.NoDataForMailMerge);
                    }
                    this.Cursor = Cursors.Default;
                    this.rtfSourceErstellt = true;
                }
                openFileDialog.AddExtension = true;
                openFileDialog.CheckPathExists = true;

                // In "new" mode the dialog allows naming a file that does not exist yet; then no
                // template is used and a blank document is created.
                if (fNew)
                {
                    openFileDialog.FileName = string.Empty;
                    openFileDialog.CheckFileExists = false;
                    openFileDialog.InitialDirectory = m_mc.FolderTemplate;
                    openFileDialog.DefaultExt = "*.dot";
                    openFileDialog.FilterIndex = 0;
                    openFileDialog.Title = frmMailing_SR.OpenFileToCloneFromDialog_Title;
                    openFileDialog.Filter = frmMailing_SR.OpenFileToCloneFromDialog_FileFilter;
                }
                else
                {
                    openFileDialog.Title = frmMailing_SR.OpenFileDialog_Title;
                    openFileDialog.FileName = string.Empty;
                    openFileDialog.InitialDirectory = m_mc.FolderSave;
                    openFileDialog.Filter = frmMailing_SR.OpenFileDialog_FileFilter;
                }

                if ((openFileDialog.ShowDialog(this) == DialogResult.Cancel))
                {
                    return;
                }
                this.txtLetterFile.Text = openFileDialog.FileName;

                if ((this.txtLetterFile.Text.Length > 0))
                {
                    // Example: choosing an existing "Angebot.dot" keeps it as template and
                    // proposes "Angebot" in the save dialog. Saving as "Angebot1.doc" creates a
                    // new document from the template and saves it there.
                    if ((this.txtLetterFile.Text.ToLower().EndsWith(".dot") || fNew))
                    {
                        // Vorlage wählen von der Kopie erstellt werden soll
                        if ((File.Exists(this.txtLetterFile.Text)))
                        {
                            tmplFile = this.txtLetterFile.Text;
                        }
                        this.saveFileDialog.FileName = Path.GetFileNameWithoutExtension(txtLetterFile.Text);

                        saveFileDialog.Title = frmMailing_SR.SaveFileDialog_Title;
                        this.saveFileDialog.InitialDirectory = m_mc.FolderSave;
                        this.saveFileDialog.Filter = frmMailing_SR.SaveFileDialog_FileFilter;
                        if (saveFileDialog.ShowDialog(this) == DialogResult.Cancel)
                        {
                            return;
                        }
                        this.txtLetterFile.Text = this.saveFileDialog.FileName;

                        if (this.txtLetterFile.Text == string.Empty)
                        {
                            return;
                        }
                        if (tmplFile != string.Empty)
                        {
                            // Kopie der Quelle erstellen und dieses dann verwenden
                            this.m_mailingM.Word.AddNewDocument(tmplFile);
                        }
                        else
                        {
                            this.m_mailingM.Word.AddNewDocument();
                        }
                    }
                    else
                    {
                        // existierenden Brief zum Bearbeiten öffnen
                        this.m_mailingM.Word.OpenDocument(this.txtLetterFile.Text);
                    }
                    this.m_mailingM.Subject = this.txtBetreff.Text;
                    // Passing fNew lets the Mailing object distinguish a freshly created document
                    // from an existing one when attaching the merge data.
                    this.m_mailingM.LetterVerbinden(fNew);
                    this.m_mailingM.Word.SaveDocument(this.txtLetterFile.Text, Kom.Word.FileFormatEnum.wdFormatDocument);
                    this.m_mailingM.Word.Activate();
                }
            }
            catch (Exception ex)
            {
                m_log.Error(m => m("Unknown Errort"), ex);
                m_messageService.ShowError(ex);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            NewOpen(false);
        }

        [Localizable(false)]
        private void frmMailing_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic is the form name plus ".htm", for example "frmMailing.htm" inside
            // jalbeno.chm.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Inserts the chosen placeholder at the caret. For example, body "Hallo " with the
            // caret at 6 and "firstname" selected becomes "Hallo [firstname]".
            txtBody.Text = txtBody.Text.Insert(this.txtBody.SelectionStart, String.Format("[{0}]", comboBox1.Text));
        }
        /// <summary>
        /// Runs after the list loses focus, so the extra attributes take effect only once the user
        /// leaves the list. The merge data is marked stale because these attributes change its
        /// columns.
        /// </summary>
        private void clbZusatzmerkmale_Validated(object sender, EventArgs e)
        {
            rtfSourceErstellt = false;

            ts_DataPersZusatzTyp[] zusatzmerkmale = new ts_DataPersZusatzTyp[clbZusatzmerkmale.CheckedItems.Count];
            for (int i = 0; i < clbZusatzmerkmale.CheckedItems.Count; i++)
                zusatzmerkmale[i] = (ts_DataPersZusatzTyp)clbZusatzmerkmale.CheckedItems[i];

            m_mailingM.ZusatzData = zusatzmerkmale;
        }
        #endregion
        #region IConfigurable Members

        /// <summary>
        /// Reads the search form and the contact array from the view configuration. DataP goes
        /// through its setter, so an empty array disables the tabs.
        /// </summary>
        public void Configure(IViewConfiguration configuration)
        {
            object tmp;

            if (configuration.PropertyBag.TryGetValue("suchformular", out tmp))
                Suchformular = (frmPersSuche)tmp;

            if (configuration.PropertyBag.TryGetValue("datap", out tmp ))
                DataP = (ts_DataPersonal[])tmp;
        }

        #endregion
    }
}
