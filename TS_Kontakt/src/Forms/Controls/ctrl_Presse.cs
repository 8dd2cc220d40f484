/*
 * Edits a person's press biography, its English version and a web publishing flag through data
 * binding. The binding source is typed to ts_DataPersonal and holds at most the current person, so
 * the controls edit that object directly. Save writes pending edits into it, saves it and reports
 * failure through the injected message service. Editing is enabled only when a person is set and
 * the user has write permission on either of two security areas.
 */
using System;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;
using Jalbeno.Kontakt.Properties;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrl_Presse : UserControl, IPersonTabControl
    {
        [CanBeNull] private ts_DataPersonal m_person;
        private readonly IMessageService m_messageService;

        public ctrl_Presse(IMessageService messageService)
        {
            m_messageService = messageService;

            InitializeComponent();

            if (DesignUtilities.InDesignMode)
                return;
            InitializeBinding();
        }

        private void InitializeBinding()
        {
            // Typing the source lets the bindings be created before any person exists.
            bindingSource.DataSource = typeof (ts_DataPersonal);

            txtBiography.DataBindings.Add("Text", bindingSource, "Biography");
            txtBiographyEnglish.DataBindings.Add("Text", bindingSource, "BiographyEnglish");
            chkPublishInWebAdditionally.DataBindings.Add("Checked", bindingSource, "PublishInWebAdditionally");
        }

        #region IPersTabControl Members

        public ts_DataPersonal Person
        {
            get { return m_person; }
            set
            {
                // The same person is skipped so that Clear does not drop its pending edits.
                if (value == m_person)
                    return;
                // Clearing first keeps the source at a single item, the bound person.
                bindingSource.Clear();

                m_person = value;
                if (m_person != null)
                {
                    bindingSource.Add(value);
                }

                UpdateEnabledState();
            }
        }

        public void RejectChanges()
        {
            // Re-reads the bound properties from the person into the controls, replacing text not
            // yet written back.
            bindingSource.ResetBindings(false);
        }

        public void Save()
        {
            if (m_person == null)
                return;

            // Commits pending control values into m_person before it is saved.
            bindingSource.EndEdit();

            string errorMessage;
            if (!m_person.Save(out errorMessage))
            {
                m_messageService.ShowError(errorMessage);
            }
        }

        public IPersonControl ParentContainer { get; set; }

        public string Caption
        {
            get { return Resources.ctrl_Presse_Caption; }
        }

        public int Sort
        {
            get { return 9; }
        }

        public System.Drawing.Image Image
        {
            get { return null; }
        }

        public bool HasReadPermission
        {
            get
            {
                // Read permission on either data class is enough to show the tab.
                if (ts_DataPersDetail_C.GetPermission() >= Jalbeno.DataClasses.ts_DataClass.ts_Permission.pmLesen)
                    return true;
                if (ts_DataPersPresse_C.GetPermission() >= Jalbeno.DataClasses.ts_DataClass.ts_Permission.pmLesen)
                    return true;

                return false;
            }
        }

        #endregion

        private void ctrl_Presse_Load(object sender, EventArgs e)
        {
            UpdateEnabledState();
        }

        private void UpdateEnabledState()
        {
            if (m_person == null)
            {
                Enabled = false;
            }
            else
            {
                // Editing needs permission strictly above pmLesen on either area, so users who may
                // only read get a disabled tab.
                Enabled = ts_Security.GetPermission("ABPersonalDetails") >
                          ts_DataClass.ts_Permission.pmLesen ||
                          ts_Security.GetPermission("AbPersP") > ts_DataClass.ts_Permission.pmLesen;
            }
        }
    }
}
