/*
 * Shows the CSV configuration control as one page of a wage data export profile's settings, using
 * itself as the page control. Assigning a settings object binds the control's Configuration to the
 * CSV configuration held in that profile's provider settings. The closing, saving and refresh
 * hooks do nothing here.
 */
using System.ComponentModel;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Perso.Export;
using Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.Export.ConfigurableWageDataExport
{
    public class CsvSettingsPage : CsvConfigurationControl, IWageDataExportProfileSettingsPage
    {
        #region Private Members

        private ExportProfileSettingsData m_settingsData;

        #endregion

        #region IExportProfileSettingsPage  Members

        public string Caption
        {
            get { return Resources.CsvSettingsPage_Caption; }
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

        #endregion

        #region IWageDataExportProfileSettingsPage  Members

        public ExportProfileSettingsData SettingsData
        {
            get { return m_settingsData; }
            set
            {
                m_settingsData = value;
                // With no provider settings yet, the control is cleared instead of cast. Any
                // non-null provider settings must be ConfigurableWageDataExportSettings, or the
                // cast below throws InvalidCastException.
                if (m_settingsData.ExportProviderSettings == null)
                {
                    Configuration = null;
                    return;
                }

                var settings = (ConfigurableWageDataExportSettings) m_settingsData.ExportProviderSettings;
                Configuration = settings.CsvConfiguration;
            }
        }

        #endregion
    }
}
