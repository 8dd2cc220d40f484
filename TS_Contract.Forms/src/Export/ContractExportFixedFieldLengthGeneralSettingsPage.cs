/*
 * Exposes the inherited fixed field length format control as a contract export profile settings
 * page, with itself as PageControl and empty closing, saving and refresh hooks. Setting
 * ProfileData binds the control to that profile's settings.
 */
using System.ComponentModel;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.Forms.Properties;


namespace Jalbeno.Contract.Forms.Export
{
    public class ContractExportFixedFieldLengthGeneralSettingsPage : FixedFieldLengthFileFormatConfigurationControl, IContractExportProfileSettingsPage
    {
        public string Caption
        {
            get { return Resources.ContractExportFixedFieldLengthGeneralSettingsPage_Caption; }
        }

        public object PageControl
        {
            get { return this; }
        }

        public void OnBeforeClosing(CancelEventArgs args)
        {
        }

        public void OnBeforeSaving(CancelEventArgs args)
        {
        }

        public void RequestRefresh()
        {
        }

        private ContractExportDefinitionData m_profile;

        public ContractExportDefinitionData ProfileData
        {
            get { return m_profile; }
            set
            {
                // Reassigning the same profile instance returns early, so Configuration is not
                // reset.
                if (m_profile == value)
                {
                    return;
                }

                m_profile = value;
                // Unlike the CSV page, Settings itself is the configuration here; it must be a
                // FixedFieldLengthFileConfiguration or the cast throws.
                Configuration = (FixedFieldLengthFileConfiguration)m_profile.Settings;
            }
        }
    }
}
