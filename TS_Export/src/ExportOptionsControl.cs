/*
 * Edits export notification settings: whether and when to send mail or write to the event log, the
 * mail receiver and the sender account, plus a checkbox for hiding obsolete export providers. The
 * constructor builds the controls, fills the lookups, then binds the editors to bsModel, which
 * holds only the settings type until Model is set. Callers must set SendMailAccounts before Model,
 * since the Model setter reads the account list. The account lookup reads bsSendMailAccounts, and
 * its Add, Edit and Delete buttons change that list and the model's SenderAccount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core.Mailing;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Export
{
    [ToolboxItem(false)]
    internal class ExportOptionsControl : UserControl
    {
        #region Dependencies

        /// <summary>
        /// Settings object the editors write into; null until Model is assigned.
        /// </summary>
        private ExportNotificationSettings m_model;

        /// <summary>
        /// Same list that SendMailAccounts hands to bsSendMailAccounts, so changes made through
        /// either one land in the same list.
        /// </summary>
        private List<SendMailAccount> m_sendMailAccounts;

        #endregion Dependencies

        /// <summary>
        /// InitializeComponent must run first, because it creates every control and binding source
        /// that the next two calls configure.
        /// </summary>
        public ExportOptionsControl()
        {
            InitializeComponent();
            InizializeDropDowns();

            InitializeBindings();
        }

        #region Public interface

        public ExportNotificationSettings Model
        {
            get { return m_model; }
            set
            {
                m_model = value;
                // A sender account missing from the list is appended so the lookup can still match
                // and show it. Contains compares with Equals, so an equal account is not added
                // twice.
                if (m_model.SenderAccount != null && (!m_sendMailAccounts.Contains(m_model.SenderAccount)))
                    m_sendMailAccounts.Add(m_model.SenderAccount);

                // Assigning the instance last replaces the type placeholder, and every binding
                // made in InitializeBindings then reloads from this object.
                bsModel.DataSource = m_model;
            }
        }

        public bool IsHideObosleteExportProvidersChecked
        {
            get { return chkHideObsoleteExportProvider.Checked; }
            set { chkHideObsoleteExportProvider.Checked = value; }
        }

        public List<SendMailAccount> SendMailAccounts
        {
            get { return m_sendMailAccounts; }
            set { m_sendMailAccounts = value;
            bsSendMailAccounts.DataSource = value;
            }
        }

        /// <summary>
        /// Commits pending edits in both binding sources, so current editor values reach the
        /// account list and the settings object before the caller reads them.
        /// </summary>
        public void EndEdit()
        {
            bsSendMailAccounts.EndEdit();
            bsModel.EndEdit();
        }

        #endregion Public interface

        #region Private methods

        private void InitializeBindings()
        {
            // Using a type as the data source lets the bindings below resolve property names
            // before any settings instance exists.
            bsModel.DataSource = typeof(ExportNotificationSettings);

            // send email

            chkSendMailEnabled.DataBindings.Add("Checked", bsModel, "SendEmailEnabled");

            // The condition, receiver and account editors follow the send-mail checkbox, so they
            // turn disabled whenever sending is unchecked.
            cboSendEmailCondition.DataBindings.Add("Enabled", chkSendMailEnabled, "Checked");
            cboSendEmailCondition.DataBindings.Add("EditValue", bsModel, "SendEmailCondition", true);

            txtMailReceiver.DataBindings.Add("Enabled", chkSendMailEnabled, "Checked");
            txtMailReceiver.DataBindings.Add("Text", bsModel, "EmailReceiver");

            cboMailAccount.DataBindings.Add("Enabled", chkSendMailEnabled, "Checked");
            // OnPropertyChanged writes the chosen account to the model as soon as the editor
            // value changes, so a selection reaches SenderAccount without focus leaving.
            cboMailAccount.DataBindings.Add("EditValue", bsModel, "SenderAccount", true, DataSourceUpdateMode.OnPropertyChanged);

            // write to event log

            chkWriteToEventLogEnabled.DataBindings.Add("Checked", bsModel, "WriteToLogEnabled");

            // The log condition editor is enabled only while the event-log checkbox is checked.
            cboWriteToLogCondition.DataBindings.Add("Enabled", chkWriteToEventLogEnabled, "Checked");
            cboWriteToLogCondition.DataBindings.Add("EditValue", bsModel, "WriteToLogCondition", true); 
        }


        /// <summary>
        /// Each condition lookup lists the ExportNotifyCondition values as items with Key and Value
        /// members. Value is shown in the single column, and Key is what EditValue holds and writes
        /// back to the condition property.
        /// </summary>
        private void InizializeDropDowns()
        {
            // notifier conditions
            cboWriteToLogCondition.Properties.DataSource = ts_Tools.EnumToList<ExportNotifyCondition>();
            cboWriteToLogCondition.Properties.DisplayMember = "Value";
            cboWriteToLogCondition.Properties.ValueMember = "Key";
            cboWriteToLogCondition.Properties.NullText = Properties.Resources.ExportOptionsControl_PleaseSelect;
            cboWriteToLogCondition.Properties.ShowFooter = false;
            cboWriteToLogCondition.Properties.DropDownRows = 2;
            cboWriteToLogCondition.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));

            // send email conditions
            cboSendEmailCondition.Properties.DataSource = ts_Tools.EnumToList<ExportNotifyCondition>();
            cboSendEmailCondition.Properties.DisplayMember = "Value";
            cboSendEmailCondition.Properties.ValueMember = "Key";
            cboSendEmailCondition.Properties.NullText = Properties.Resources.ExportOptionsControl_PleaseSelect;
            cboSendEmailCondition.Properties.ShowFooter = false;
            cboSendEmailCondition.Properties.DropDownRows = 2;
            cboSendEmailCondition.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Value"));

            // mail sender accounts

            cboMailAccount.Properties.DataSource = bsSendMailAccounts;
            // No ValueMember is set, so EditValue is the SendMailAccount object itself, which both
            // the SenderAccount binding and AddNewMailAccount rely on.
            cboMailAccount.Properties.DisplayMember = "AccountName";
            cboMailAccount.Properties.NullText = Properties.Resources.ExportOptionsControl_PleaseSelectAnAccount;

            cboMailAccount.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AccountName"));

            // The click handler expects each of these buttons to carry its ButtonKind in Tag.
            cboMailAccount.Properties.Buttons.Add(Core.Forms.EditorButtonTools.CreateNewButton(Core.Forms.ButtonKind.Edit, true));
            cboMailAccount.Properties.Buttons.Add(Core.Forms.EditorButtonTools.CreateNewButton(Core.Forms.ButtonKind.Add, true));
            cboMailAccount.Properties.Buttons.Add(Core.Forms.EditorButtonTools.CreateNewButton(Core.Forms.ButtonKind.Delete, true));
            cboMailAccount.Properties.ButtonClick += cboMailAccount_ButtonClick;
        }

        private void DeleteMailAccount()
        {
            // Deletes whichever account is currently assigned to the model. A choice in the lookup
            // is written to SenderAccount as soon as it changes.
            var account = m_model.SenderAccount;
            if (account == null) return;

            // Removing through the binding source also removes the account from
            // m_sendMailAccounts. Clearing EditValue then writes null to SenderAccount through the
            // OnPropertyChanged binding.
            bsSendMailAccounts.Remove(account);
            cboMailAccount.EditValue = null;
        }

        private void EditMailAccount()
        {
            var account = m_model.SenderAccount;
            if (account == null) return;

            // The dialog result is not used here.
            ShowMailAccountDialog(account);
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK.
        /// </summary>
        private static bool ShowMailAccountDialog(SendMailAccount account)
        {
            var dlg = new Core.Forms.Email.EmailAccountDialog
            {
                Account = account
            };
            return DialogResult.OK == dlg.ShowDialog();
        }


        private void AddNewMailAccount()
        {
            var account = new SendMailAccount();
            // A cancelled dialog drops the new account without touching the list.
            if (!ShowMailAccountDialog(account)) return;

            bsSendMailAccounts.Add(account);
            // Selecting the new account writes it into SenderAccount at once through the
            // OnPropertyChanged binding.
            cboMailAccount.EditValue = account;
        }

        private void cboMailAccount_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var tagObj = e.Button.Tag;
            // Buttons with a null Tag, such as the designer's predefined lookup button, are
            // ignored. Any other Tag must be a ButtonKind, or the unboxing cast throws.
            if (tagObj == null) return;

            var buttonKind = (Core.Forms.ButtonKind)tagObj;
            // Kinds other than these three fall through with no action.
            switch (buttonKind)
            {
                case Core.Forms.ButtonKind.Delete:
                    DeleteMailAccount();
                    break;

                case Core.Forms.ButtonKind.Add:
                    AddNewMailAccount();
                    break;

                case Core.Forms.ButtonKind.Edit:
                    EditMailAccount();
                    break;
            }
        }

        #endregion Private methods

        #region Windows Form Designer generated code

        private IContainer components;
        private CheckBox chkSendMailEnabled;
        private CheckBox chkWriteToEventLogEnabled;
        private Label lblMailReceiver;
        private Label lblMailAccount;
        private TextBox txtMailReceiver;
        private LabelWithDivider lblNotification;
        private BindingSource bsModel;
        private DevExpress.XtraEditors.LookUpEdit cboMailAccount;
        private DevExpress.XtraEditors.LookUpEdit cboSendEmailCondition;
        private DevExpress.XtraEditors.LookUpEdit cboWriteToLogCondition;
        private BindingSource bsSendMailAccounts;
        private LabelWithDivider lblMisc;
        private CheckBox chkHideObsoleteExportProvider;

        /// <summary>
        /// The components container owns both binding sources, so disposing it releases them before
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies localized text and layout from resources, and gives each
        /// lookup one predefined button. BeginInit and EndInit bracket the setup so the binding
        /// sources and editors apply it together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportOptionsControl));
            this.chkSendMailEnabled = new CheckBox();
            this.chkWriteToEventLogEnabled = new CheckBox();
            this.lblMailReceiver = new Label();
            this.lblMailAccount = new Label();
            this.txtMailReceiver = new TextBox();
            this.lblNotification = new LabelWithDivider();
            this.bsModel = new BindingSource(this.components);
            this.cboMailAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.cboSendEmailCondition = new DevExpress.XtraEditors.LookUpEdit();
            this.cboWriteToLogCondition = new DevExpress.XtraEditors.LookUpEdit();
            this.bsSendMailAccounts = new BindingSource(this.components);
            this.lblMisc = new LabelWithDivider();
            this.chkHideObsoleteExportProvider = new CheckBox();
            ((ISupportInitialize)(this.bsModel)).BeginInit();
            ((ISupportInitialize)(this.cboMailAccount.Properties)).BeginInit();
            ((ISupportInitialize)(this.cboSendEmailCondition.Properties)).BeginInit();
            ((ISupportInitialize)(this.cboWriteToLogCondition.Properties)).BeginInit();
            ((ISupportInitialize)(this.bsSendMailAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // chkSendMailEnabled
            // 
            resources.ApplyResources(this.chkSendMailEnabled, "chkSendMailEnabled");
            this.chkSendMailEnabled.Name = "chkSendMailEnabled";
            this.chkSendMailEnabled.UseVisualStyleBackColor = true;
            // 
            // chkWriteToEventLogEnabled
            // 
            resources.ApplyResources(this.chkWriteToEventLogEnabled, "chkWriteToEventLogEnabled");
            this.chkWriteToEventLogEnabled.Name = "chkWriteToEventLogEnabled";
            this.chkWriteToEventLogEnabled.UseVisualStyleBackColor = true;
            // 
            // lblMailReceiver
            // 
            resources.ApplyResources(this.lblMailReceiver, "lblMailReceiver");
            this.lblMailReceiver.Name = "lblMailReceiver";
            // 
            // lblMailAccount
            // 
            resources.ApplyResources(this.lblMailAccount, "lblMailAccount");
            this.lblMailAccount.Name = "lblMailAccount";
            // 
            // txtMailReceiver
            // 
            resources.ApplyResources(this.txtMailReceiver, "txtMailReceiver");
            this.txtMailReceiver.Name = "txtMailReceiver";
            // 
            // lblNotification
            // 
            resources.ApplyResources(this.lblNotification, "lblNotification");
            this.lblNotification.Name = "lblNotification";
            // 
            // cboMailAccount
            // 
            resources.ApplyResources(this.cboMailAccount, "cboMailAccount");
            this.cboMailAccount.Name = "cboMailAccount";
            this.cboMailAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboMailAccount.Properties.Buttons"))))});
            // 
            // cboSendEmailCondition
            // 
            resources.ApplyResources(this.cboSendEmailCondition, "cboSendEmailCondition");
            this.cboSendEmailCondition.Name = "cboSendEmailCondition";
            this.cboSendEmailCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSendEmailCondition.Properties.Buttons"))))});
            // 
            // cboWriteToLogCondition
            // 
            resources.ApplyResources(this.cboWriteToLogCondition, "cboWriteToLogCondition");
            this.cboWriteToLogCondition.Name = "cboWriteToLogCondition";
            this.cboWriteToLogCondition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboWriteToLogCondition.Properties.Buttons"))))});
            // 
            // lblMisc
            // 
            resources.ApplyResources(this.lblMisc, "lblMisc");
            this.lblMisc.Name = "lblMisc";
            // 
            // chkHideObsoleteExportProvider
            // 
            resources.ApplyResources(this.chkHideObsoleteExportProvider, "chkHideObsoleteExportProvider");
            this.chkHideObsoleteExportProvider.Name = "chkHideObsoleteExportProvider";
            this.chkHideObsoleteExportProvider.UseVisualStyleBackColor = true;
            // 
            // ExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.chkHideObsoleteExportProvider);
            this.Controls.Add(this.lblMisc);
            this.Controls.Add(this.cboWriteToLogCondition);
            this.Controls.Add(this.cboSendEmailCondition);
            this.Controls.Add(this.cboMailAccount);
            this.Controls.Add(this.lblNotification);
            this.Controls.Add(this.txtMailReceiver);
            this.Controls.Add(this.lblMailAccount);
            this.Controls.Add(this.lblMailReceiver);
            this.Controls.Add(this.chkWriteToEventLogEnabled);
            this.Controls.Add(this.chkSendMailEnabled);
            this.Name = "ExportOptionsControl";
            ((ISupportInitialize)(this.bsModel)).EndInit();
            ((ISupportInitialize)(this.cboMailAccount.Properties)).EndInit();
            ((ISupportInitialize)(this.cboSendEmailCondition.Properties)).EndInit();
            ((ISupportInitialize)(this.cboWriteToLogCondition.Properties)).EndInit();
            ((ISupportInitialize)(this.bsSendMailAccounts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
