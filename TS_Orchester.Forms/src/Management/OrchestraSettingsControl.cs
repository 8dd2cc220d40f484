/*
 * Edits orchestra settings through one checkbox; the OrchestraSettings property converts between
 * the checkbox state and a settings object in both directions.
 */
using System.Windows.Forms;
using Jalbeno.Orchester.Management;

namespace Jalbeno.Orchester.Forms.Management
{
    public partial class OrchestraSettingsControl : UserControl
    {
        public OrchestraSettingsControl()
        {
            InitializeComponent();
        }

        public OrchestraSettings OrchestraSettings
        {
            get
            {
                // Each read builds a fresh object, so changing it later does not reach the
                // checkbox.
                return new OrchestraSettings
                {
                    ShowInstrumentsOfUsersContractsOnly = this.chkShowInstrumentsOfUsersContractsOnly.Checked
                };
            }
            set
            {
                // A null value leaves the checkbox as it is.
                if (value == null) return;

                chkShowInstrumentsOfUsersContractsOnly.Checked = value.ShowInstrumentsOfUsersContractsOnly;
            }
        }
    }
}
