/*
 * Exposes the inherited CSV configuration control as a contract export profile settings page, with
 * itself as PageControl and empty closing, saving and refresh hooks. Setting ProfileData binds the
 * control to that profile's CSV settings.
 */
using System.ComponentModel;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Core.Export;
using Jalbeno.Contract.Forms.Properties;


namespace Jalbeno.Contract.Forms.Export
{
    public class ContractExportCsvGeneralSettingsPage : CsvConfigurationControl, IContractExportProfileSettingsPage
    {
        public string Caption
        {
            get { return Resources.ContractExportCsvGeneralSettingsPage_Caption; }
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
                // reloaded.
                if (m_profile == value)
                {
                    return;
                }

                m_profile = value;

                // Settings must be a CsvFileConfiguration or the cast throws; only its nested
                // CsvConfiguration is handed to the base control.
                Configuration = ((CsvFileConfiguration)m_profile.Settings).CsvConfiguration;
            }
        }
    }
}
