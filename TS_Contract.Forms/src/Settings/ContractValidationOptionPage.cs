/*
 * Lets the user edit the contract validation settings in a property grid and stores them as a
 * global setting. LoadSettings must run before SaveSettings, which writes the same object the grid
 * has been editing.
 */
using System.Windows.Forms;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Settings;
using Jalbeno.Contract;
using Jalbeno.Contract.Forms.Properties;

namespace Jalbeno.Contract.Forms.Settings
{
    /// <summary>The options page of the notifications on changes of a contract's validation status, which ContractNotificationService mails (global settings).</summary>
    public class ContractValidationOptionPage : IOptionsPage
    {
        private readonly ISettingsService m_settingsService;
        private readonly PropertyGrid m_control = new PropertyGrid { ToolbarVisible = false, Dock = DockStyle.Fill };
        private ContractValidationSettings m_settings;

        public ContractValidationOptionPage(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        public int OrderIndex
        {
            // Fixed sort position of the page among the options pages.
            get { return 100; }
        }

        public string PageCaption
        {
            get { return Resources.ContractValidationOptionPage_PageCaption; }
        }

        public string Category
        {
            get { return Resources.ContractValidationOptionPage_Category; }
        }

        public object OptionsControl
        {
            get { return m_control; }
        }

        public bool IsUserSetting
        {
            get { return false; }
        }

        public void LoadSettings()
        {
            // Without a stored setting a default object is edited, so the first save creates one.
            m_settings = m_settingsService.GetGlobalSetting<ContractValidationSettings>() ?? new ContractValidationSettings();
            m_control.SelectedObject = m_settings;
        }

        public void SaveSettings()
        {
            // Before any load there is nothing to store, so saving is skipped.
            if (m_settings != null)
            {
                m_settingsService.SetGlobalSetting(m_settings);
            }
        }
    }
}
