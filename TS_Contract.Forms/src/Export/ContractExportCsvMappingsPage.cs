/*
 * A settings page of a contract export profile that edits its CSV field mappings through the
 * inherited FieldConfigurationsControl, with a ContractExportFieldFactory supplying the fields.
 * Assigning ProfileData hands the field configurations of the profile's CSV settings to the base
 * control, which edits that collection; the page's closing, saving and refresh hooks do nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Contract.Export.FixedFieldLength;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms.Export;

namespace Jalbeno.Contract.Forms.Export {
    public partial class ContractExportCsvMappingsPage : FieldConfigurationsControl, IContractExportProfileSettingsPage {
        private ContractExportDefinitionData m_profile;

        public ContractExportCsvMappingsPage()
            : base( new ContractExportFieldFactory() ) {
            InitializeComponent();
        }

        #region IExportProfileSettingsPage Members

        public string Caption {
            get { return Properties.Resources.ContractExportCsvMappingsPage_Caption; }
        }

        public object PageControl {
            get { return this; }
        }

        public void OnBeforeClosing( System.ComponentModel.CancelEventArgs args ) {
        }

        public void OnBeforeSaving( System.ComponentModel.CancelEventArgs args ) {
        }

        public void RequestRefresh() {
        }

        #endregion

        /// <summary>
        /// Assigning a profile equal to the current one does nothing. Any other profile's Settings
        /// must be a CsvFileConfiguration, or the cast throws InvalidCastException.
        /// </summary>
        public ContractExportDefinitionData ProfileData {
            get { return m_profile; }
            set {
                if( m_profile == value ) {
                    return;
                }

                m_profile = value;

                CsvFileConfiguration config = (CsvFileConfiguration)m_profile.Settings;

                FieldConfigurations = config.FieldConfigurations;
            }
        }
    }
}
