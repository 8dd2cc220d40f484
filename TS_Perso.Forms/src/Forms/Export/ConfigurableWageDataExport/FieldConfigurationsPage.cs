/*
 * Shows the export field configuration control as one page of a wage data export profile's
 * settings, using itself as the page control. Assigning a settings object hands the profile's
 * field configurations to the control. The closing, saving and refresh hooks do nothing here.
 */
using System.ComponentModel;
using Jalbeno.Core.Export;
using Jalbeno.Core.Forms.Export;
using Jalbeno.Perso.Export;
using Jalbeno.Perso.Export.Provider.ConfigurableWageDataExport;
using Jalbeno.Perso.Forms.Properties;

namespace Jalbeno.Perso.Forms.Export.ConfigurableWageDataExport
{
    public class FieldConfigurationsPage : FieldConfigurationsControl, IWageDataExportProfileSettingsPage
    {
        #region Private Members

        private ExportProfileSettingsData m_settingsData;

        /// <summary>
        /// The base control receives a wage data export field factory through the
        /// IExportFieldFactory interface.
        /// </summary>
        public FieldConfigurationsPage() : base((IExportFieldFactory) new WageDataExportFieldFactory())
        {
        }

        #endregion

        #region IExportProfileSettingsPage  Members

        public string Caption
        {
            get { return Resources.FieldConfigurationsPage_Caption; }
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

                // There is no null check here. The value and its provider settings must be
                // non-null ConfigurableWageDataExportSettings, or this line or the next throws.
                var settings = (ConfigurableWageDataExportSettings)m_settingsData.ExportProviderSettings;

                FieldConfigurations = settings.FieldConfigurations;
            
            }
        }

        #endregion
    }
}
