/*
 * Provides an options panel for editing a CashFundPositionValidationSettings object: two
 * notification switches, each with subject and body text, plus a sender email account. At run time
 * the constructor binds the controls against the settings type. LoadSettings then fetches the
 * global setting and puts it into the BindingSource. SaveSettings commits pending edits and writes
 * the object back through the settings service. The sender account is not bound; it is copied by
 * hand between emailAccountControl and the settings object.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.Settings;
using Jalbeno.Framework.Forms.Extensions;

namespace Jalbeno.Order.Forms
{
    public class CashFundPositionValidationOptionControl : UserControl
    {
        /// <summary>
        /// Holds only the settings type until LoadSettings replaces it with the loaded instance.
        /// </summary>
        private BindingSource m_dataSource;
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// The object the bindings write into; it is null until LoadSettings runs, and SaveSettings
        /// uses that as its guard.
        /// </summary>
        private CashFundPositionValidationSettings m_settings;
        private IContainer components;
        private Label lblNotifyContractCreatorSubject;
        private TextBox txtNotifyContractCreatorSubject;
        private Label lblNotifyNextDepartmentSubject;
        private TextBox txtNotifyNextDepartmentSubject;
        private Label lblNotifyNextDepartmentBody;
        private TextBox txtNotifyNextDepartmentBody;
        private LabelWithDivider lblSenderAccount;
        private CheckBox chkNotifyContractCreator;
        private Jalbeno.Core.Forms.Email.EmailAccountControl emailAccountControl;
        private TextBox txtNotifyContractCreatorBody;
        private Label lblNotifyContractCreatorBody;
        private CheckBox chkNotifyNextDepartment;
        private LabelWithDivider lwdNotifyContractCreator;
        private LabelWithDivider lwdNotifyNextDepartment;

        /// <summary>
        /// Must be built after construction by the settings page; LoadSettings must run before
        /// SaveSettings has any effect.
        /// </summary>
        public CashFundPositionValidationOptionControl(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
            InitializeComponent();
            // The designer cannot resolve settings, so bindings are only built at run time;
            // m_dataSource stays null in design mode.
            if (DesignUtilities.InDesignMode)
                return;
            InitializeDataBindings();
        }

        /// <summary>
        /// Each Bind call links one control property to one settings property through the two
        /// lambdas. The next-department controls and the contract-creator controls form matching
        /// groups of a checkbox, a subject and a body.
        /// </summary>
        private void InitializeDataBindings()
        {
            m_dataSource = new BindingSource
            {
                DataSource = typeof(CashFundPositionValidationSettings),
            };
            chkNotifyNextDepartment.Bind<CheckBox, CashFundPositionValidationSettings>(chk => chk.Checked, m_dataSource, s => s.NotifyNextDepartment);
            txtNotifyNextDepartmentSubject.Bind<TextBox, CashFundPositionValidationSettings>(chk => chk.Text, m_dataSource, s => s.NotifyNextDepartmentSubject);
            txtNotifyNextDepartmentBody.Bind<TextBox, CashFundPositionValidationSettings>(chk => chk.Text, m_dataSource, s => s.NotifyNextDepartmentBody);

            chkNotifyContractCreator.Bind<CheckBox, CashFundPositionValidationSettings>(chk => chk.Checked, m_dataSource, s => s.NotifyCreator);
            txtNotifyContractCreatorSubject.Bind<TextBox, CashFundPositionValidationSettings>(chk => chk.Text, m_dataSource, s => s.NotifyCreatorSubject);
            txtNotifyContractCreatorBody.Bind<TextBox, CashFundPositionValidationSettings>(chk => chk.Text, m_dataSource, s => s.NotifyCreatorBody);
        }

        public void SaveSettings()
        {
            // LoadSettings has not run yet, so there is nothing to save; this also keeps a save
            // before load from writing an empty settings object over the stored one.
            if (m_settings == null)
                return;
            // Pushes any pending edit from the bound controls into m_settings before it is stored,
            // so an unfinished edit is not lost.
            m_dataSource.EndEdit();
            // The sender account is not data-bound; it is copied from the account control by hand
            // on save and back on load.
            m_settings.SenderAccount = emailAccountControl.Data;
            // Stores the whole object as the global setting, so every bound field and the sender
            // account are saved together.
            m_settingsService.SetGlobalSetting(m_settings);
        }

        public void LoadSettings()
        {
            // A missing global setting falls back to a fresh default object, so the bindings and
            // m_settings are never null after loading.
            m_settings = m_settingsService.GetGlobalSetting<CashFundPositionValidationSettings>() ?? new CashFundPositionValidationSettings();
            // Swapping the DataSource rebinds every control to the loaded object; the bindings
            // were made earlier against the type alone.
            m_dataSource.DataSource = m_settings;
            // This runs after the rebinding, so the bound controls and the account control both
            // show the same loaded object.
            emailAccountControl.Data = m_settings.SenderAccount;
        }

        /// <summary>
        /// The subject and body boxes are usable only while their notice is switched on; this also
        /// runs when binding sets Checked on load.
        /// </summary>
        private void chkNotifyNextDepartment_CheckedChanged(object sender, EventArgs e)
        {
            var enabled = chkNotifyNextDepartment.Checked;
            txtNotifyNextDepartmentSubject.Enabled = enabled;
            txtNotifyNextDepartmentBody.Enabled = enabled;
        }

        /// <summary>
        /// Does for the contract-creator notice what the next-department handler does for its own
        /// subject and body boxes.
        /// </summary>
        private void chkNotifyContractCreator_CheckedChanged(object sender, EventArgs e)
        {
            var enabled = chkNotifyContractCreator.Checked;
            txtNotifyContractCreatorSubject.Enabled = enabled;
            txtNotifyContractCreatorBody.Enabled = enabled;
        }

        /// <summary>
        /// components holds designer-created components that are not child controls; the base call
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Texts, sizes and positions come from the resource file, each keyed by the control's
        /// field name, and "$this" is the key for the panel itself. Only the two checkboxes get
        /// event handlers here. Layout is suspended while the controls are added and resumed once
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CashFundPositionValidationOptionControl));
            this.lblNotifyContractCreatorSubject = new System.Windows.Forms.Label();
            this.lblNotifyNextDepartmentSubject = new System.Windows.Forms.Label();
            this.txtNotifyContractCreatorSubject = new System.Windows.Forms.TextBox();
            this.txtNotifyNextDepartmentSubject = new System.Windows.Forms.TextBox();
            this.lblNotifyNextDepartmentBody = new System.Windows.Forms.Label();
            this.txtNotifyNextDepartmentBody = new System.Windows.Forms.TextBox();
            this.lblSenderAccount = new System.Windows.Forms.LabelWithDivider();
            this.chkNotifyContractCreator = new System.Windows.Forms.CheckBox();
            this.emailAccountControl = new Jalbeno.Core.Forms.Email.EmailAccountControl();
            this.txtNotifyContractCreatorBody = new System.Windows.Forms.TextBox();
            this.lblNotifyContractCreatorBody = new System.Windows.Forms.Label();
            this.chkNotifyNextDepartment = new System.Windows.Forms.CheckBox();
            this.lwdNotifyContractCreator = new System.Windows.Forms.LabelWithDivider();
            this.lwdNotifyNextDepartment = new System.Windows.Forms.LabelWithDivider();
            this.SuspendLayout();
            // 
            // lblNotifyContractCreatorSubject
            // 
            resources.ApplyResources(this.lblNotifyContractCreatorSubject, "lblNotifyContractCreatorSubject");
            this.lblNotifyContractCreatorSubject.Name = "lblNotifyContractCreatorSubject";
            // 
            // txtNotifyContractCreatorSubject
            // 
            resources.ApplyResources(this.txtNotifyContractCreatorSubject, "txtNotifyContractCreatorSubject");
            this.txtNotifyContractCreatorSubject.Name = "txtNotifyContractCreatorSubject";
            // 
            // lblNotifyNextDepartmentSubject
            // 
            resources.ApplyResources(this.lblNotifyNextDepartmentSubject, "lblNotifyNextDepartmentSubject");
            this.lblNotifyNextDepartmentSubject.Name = "lblNotifyNextDepartmentSubject";
            // 
            // txtNotifyNextDepartmentSubject
            // 
            resources.ApplyResources(this.txtNotifyNextDepartmentSubject, "txtNotifyNextDepartmentSubject");
            this.txtNotifyNextDepartmentSubject.Name = "txtNotifyNextDepartmentSubject";
            // 
            // lblNotifyNextDepartmentBody
            // 
            resources.ApplyResources(this.lblNotifyNextDepartmentBody, "lblNotifyNextDepartmentBody");
            this.lblNotifyNextDepartmentBody.Name = "lblNotifyNextDepartmentBody";
            // 
            // txtNotifyNextDepartmentBody
            // 
            resources.ApplyResources(this.txtNotifyNextDepartmentBody, "txtNotifyNextDepartmentBody");
            this.txtNotifyNextDepartmentBody.Name = "txtNotifyNextDepartmentBody";
            // 
            // lblSenderAccount
            // 
            resources.ApplyResources(this.lblSenderAccount, "lblSenderAccount");
            this.lblSenderAccount.Name = "lblSenderAccount";
            // 
            // chkNotifyContractCreator
            // 
            resources.ApplyResources(this.chkNotifyContractCreator, "chkNotifyContractCreator");
            this.chkNotifyContractCreator.Name = "chkNotifyContractCreator";
            this.chkNotifyContractCreator.UseVisualStyleBackColor = true;
            this.chkNotifyContractCreator.CheckedChanged += new System.EventHandler(this.chkNotifyContractCreator_CheckedChanged);
            // 
            // emailAccountControl
            // 
            resources.ApplyResources(this.emailAccountControl, "emailAccountControl");
            this.emailAccountControl.Name = "emailAccountControl";
            // 
            // txtNotifyContractCreatorBody
            // 
            resources.ApplyResources(this.txtNotifyContractCreatorBody, "txtNotifyContractCreatorBody");
            this.txtNotifyContractCreatorBody.Name = "txtNotifyContractCreatorBody";
            // 
            // lblNotifyContractCreatorBody
            // 
            resources.ApplyResources(this.lblNotifyContractCreatorBody, "lblNotifyContractCreatorBody");
            this.lblNotifyContractCreatorBody.Name = "lblNotifyContractCreatorBody";
            // 
            // chkNotifyNextDepartment
            // 
            resources.ApplyResources(this.chkNotifyNextDepartment, "chkNotifyNextDepartment");
            this.chkNotifyNextDepartment.Name = "chkNotifyNextDepartment";
            this.chkNotifyNextDepartment.UseVisualStyleBackColor = true;
            this.chkNotifyNextDepartment.CheckedChanged += new System.EventHandler(this.chkNotifyNextDepartment_CheckedChanged);
            // 
            // lwdNotifyContractCreator
            // 
            resources.ApplyResources(this.lwdNotifyContractCreator, "lwdNotifyContractCreator");
            this.lwdNotifyContractCreator.Name = "lwdNotifyContractCreator";
            // 
            // lwdNotifyNextDepartment
            // 
            resources.ApplyResources(this.lwdNotifyNextDepartment, "lwdNotifyNextDepartment");
            this.lwdNotifyNextDepartment.Name = "lwdNotifyNextDepartment";
            // 
            // CashFundPositionValidationOptionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNotifyContractCreatorSubject);
            this.Controls.Add(this.txtNotifyContractCreatorSubject);
            this.Controls.Add(this.lblNotifyNextDepartmentSubject);
            this.Controls.Add(this.txtNotifyNextDepartmentSubject);
            this.Controls.Add(this.lblNotifyNextDepartmentBody);
            this.Controls.Add(this.txtNotifyNextDepartmentBody);
            this.Controls.Add(this.lblSenderAccount);
            this.Controls.Add(this.emailAccountControl);
            this.Controls.Add(this.lblNotifyContractCreatorBody);
            this.Controls.Add(this.txtNotifyContractCreatorBody);
            this.Controls.Add(this.lwdNotifyContractCreator);
            this.Controls.Add(this.chkNotifyContractCreator);
            this.Controls.Add(this.lwdNotifyNextDepartment);
            this.Controls.Add(this.chkNotifyNextDepartment);
            this.Name = "CashFundPositionValidationOptionControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
