/*
 * Shows the global orchestra settings as an options dialog page. LoadSettings reads them from the
 * settings service into one control created with the page, and SaveSettings writes that control's
 * value back as a global setting.
 */
using System;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Settings;
using Jalbeno.Framework.Annotations;
using Jalbeno.Orchester.Management;
using Jalbeno.Orchester.Forms.Properties;

namespace Jalbeno.Orchester.Forms.Management
{
    /// <summary>
    /// Zeigt die Einstellung für das Orchester in dem Optionsdialog an.
    /// </summary>
    [UsedImplicitly]
    public class OrchestraSettingsPage : IOptionsPage
    {
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// Created once in the constructor, so the control the dialog shows is the same one that
        /// load and save use.
        /// </summary>
        private readonly OrchestraSettingsControl m_control;

        public OrchestraSettingsPage(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
            m_control = new OrchestraSettingsControl();
        }

        public int OrderIndex
        {
            get { return 120; }
        }

        public String PageCaption
        {
            get { return Resources.OrchestraSettingsPage_PageCaption; }
        }

        public Object OptionsControl
        {
            get { return m_control; }
        }

        public void SaveSettings()
        {
            var orchestraSettings = m_control.OrchestraSettings;
            m_settingsService.SetGlobalSetting(orchestraSettings);
        }

        public void LoadSettings()
        {
            // If no global setting is stored yet, a default OrchestraSettings is shown instead of
            // null.
            var orchestraSettings = m_settingsService.GetGlobalSetting<OrchestraSettings>() ?? new OrchestraSettings();
            m_control.OrchestraSettings = orchestraSettings;
        }

        public Boolean IsUserSetting
        {
            // Returns false, consistent with load and save using the global setting rather than a
            // user setting.
            get { return false; }
        }

        public String Category
        {
            get { return Resources.OrchestraSettingsPage_Category; }
        }
    }
}
