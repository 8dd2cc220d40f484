/*
 * Edits a person's internal data (an internal note plus default performance, rehearsal and travel
 * fees) as a person tab. Setting Person uses a cached SQL permission and the user's group
 * membership to decide three things: whether the controls are enabled, which object bsData shows,
 * and whether the text boxes are read-only. The text boxes are bound through bsData once, in the
 * constructor, so later code only swaps bsData.DataSource. Save ends the pending edit and then
 * saves the person.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Kontakt.Forms.Controls
{
    public partial class ctrlPersonConfidentialData : UserControl, IPersonTabControl
    {
        private ts_DataPersonal m_person;
        private SQLRight m_permission;

        private Binding m_rehearsalFeeBinding;
        private Binding m_performanceFeeBinding;
        private Binding m_traveCostBinding;


        public ctrlPersonConfidentialData()
        {
            this.InitializeComponent();
            InitBinding();
        }

        private SQLRight Permission
        {
            get
            {
                // The permission is fetched on first use and cached for the life of the control;
                // UNINITIALIZED marks the not-yet-fetched state.
                if (m_permission == SQLRight.UNINITIALIZED)
                    m_permission = ts_DataPersonInternalData_C.GetPermission();
                return m_permission;
            }
        }

		#region IPersonControl Members

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes" )]
        [CanBeNull]
        public ts_DataPersonal Person
		{
			get { return m_person; }
			set
			{
                m_person = value;

                // The checks run in order. With no access the tab is disabled and bsData keeps
                // whatever source it already had.
                if (Permission == SQLRight.NoAccess)
                {
                    this.Enabled = false;
                    return;
                }
                // Seeing the data needs a group in the Personendaten area that equals the person's
                // owner group. Otherwise, or with no person, bsData gets only the type, so the
                // bindings still resolve but show nothing.
                if (m_person == null || !ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Personendaten && n.Gruppe == m_person.BesitzerGruppe))
                {
                    //Der Benutzer darf keine Intern-Details sehen
                    Enabled = false;
                    bsData.DataSource = typeof(ts_DataPersonInternalData);
                    return;
                }
                // With write right a missing record is created so there is something to edit; with
                // read right it stays null.
                if (Permission == SQLRight.Write && m_person.InternalData == null)
                {
                    m_person.InternalData = new ts_DataPersonInternalData_C(ts_evt.aktConnection, -1).GetNew();
                }
                Enabled = true;

                if (m_person.InternalData == null)
                {
                    //dann haben wir noch einen virtuellen Eintrag zum Anzeigen...
                    bsData.DataSource = typeof(ts_DataPersonInternalData);
                    // With read right and no record, an empty schema is shown and nothing can be
                    // typed.
                    SetReadOnly(true);
                }
                else
                {
                    bsData.DataSource = m_person.InternalData;
                    SetReadOnly(Permission == SQLRight.Read);
                }
			}
		}

        private void SetReadOnly(bool readOnly)
        {
            txtDefaultPerformanceFee.ReadOnly = readOnly;
            txtDefaultRehersalFee.ReadOnly = readOnly;
            txtDefaultTravelCosts.ReadOnly = readOnly;
            txtInternalNote.ReadOnly = readOnly;
        }
		public void Save()
		{
            // EndEdit pushes the current text box values into InternalData before the person is
            // saved. Person must be set, as m_person is used without a check.
            bsData.EndEdit();
            string message;
            if (!m_person.Save(out message))
                Dependency.Resolve<IMessageService>().ShowError(message);
		}

    #endregion

		[Localizable(false)]
		private void InitBinding()
		{
            bsData.DataSource = typeof (ts_DataPersonInternalData);
            txtInternalNote.DataBindings.Add("Text", bsData, "InternalNote");
            // Values are shown in currency format "C" and written back on validation. A null value
            // shows as an empty box, and setting DataSourceNullValue to null stores null when the
            // box is cleared.
            m_performanceFeeBinding = txtDefaultPerformanceFee.DataBindings.Add("Text", bsData, "DefaultPerformanceFee", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            m_performanceFeeBinding.DataSourceNullValue = null;
            m_rehearsalFeeBinding = txtDefaultRehersalFee.DataBindings.Add("Text", bsData, "DefaultRehersalFee", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            m_rehearsalFeeBinding.DataSourceNullValue = null;
            m_traveCostBinding = txtDefaultTravelCosts.DataBindings.Add("Text", bsData, "DefaultTravelCosts", true, DataSourceUpdateMode.OnValidation, string.Empty, "C");
            m_traveCostBinding.DataSourceNullValue = null;
		}

        public void RejectChanges()
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPersonControl ParentContainer { get; set; }

        public string Caption
        {
			get { return "Intern"; }
        }

        public int Sort
        {
            get { return 5; }
        }

        public bool HasReadPermission
        {
            // Relies on the SQLRight order placing Read and Write above NoAccess.
            get { return Permission > SQLRight.NoAccess; }
        }

        public Image Image
        {
            get { return null; }
        }

        private void ctrlResources_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens the help topic named after the control, for example
            // ctrlPersonConfidentialData.htm in jalbeno.chm.
            Help.ShowHelp(this, "jalbeno.chm", this.Name + ".htm");
        }
    }
}
