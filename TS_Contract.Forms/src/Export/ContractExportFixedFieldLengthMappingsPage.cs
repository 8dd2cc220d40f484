/*
 * A settings page of a contract export profile that edits its fixed field length mappings through
 * the inherited FieldConfigurationsControl, with a ContractExportFieldFactory supplying the
 * fields. Assigning ProfileData hands the field configurations of the profile's fixed field length
 * settings to the base control; the closing, saving and refresh hooks do nothing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Contract.Export.FixedFieldLength;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.Forms.Properties;

namespace Jalbeno.Contract.Forms.Export {
    public partial class ContractExportFixedFieldLengthMappingsPage : FieldConfigurationsControl, IContractExportProfileSettingsPage {
        private ContractExportDefinitionData m_profile;

        public ContractExportFixedFieldLengthMappingsPage()
            : base( new ContractExportFieldFactory() ) {
            InitializeComponent();
        }

        #region IExportProfileSettingsPage Members

        public string Caption {
            get { return Resources.ContractExportFixedFieldMappingsPage_Caption; }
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
        /// must be a FixedFieldLengthFileConfiguration, or the cast throws InvalidCastException.
        /// </summary>
        public ContractExportDefinitionData ProfileData {
            get { return m_profile; }
            set {
                if( m_profile == value ) {
                    return;
                }

                m_profile = value;

                FixedFieldLengthFileConfiguration config = (FixedFieldLengthFileConfiguration)m_profile.Settings;

                FieldConfigurations = config.FieldConfigurations;
            }
        }
    }
}
