/*
 * Shows the global order validation settings in a property grid on an options page. LoadSettings
 * reads the stored settings, or defaults when none are stored, and binds them to the grid, which
 * edits that object directly. SaveSettings then stores the same object.
 */
using System.Windows.Forms;
using Jalbeno.Core.Configuration;
using Jalbeno.Core.Settings;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Forms
{
    /// <summary>The options page of the notifications on changes of an order's approval status (global settings).</summary>
    public class OrderValidationOptionPage : IOptionsPage
    {
        private readonly ISettingsService m_settingsService;
        /// <summary>
        /// Created once with the page and filling it; the grid's toolbar is hidden.
        /// </summary>
        private readonly PropertyGrid m_control = new PropertyGrid { ToolbarVisible = false, Dock = DockStyle.Fill };
        private OrderValidationSettings m_settings;

        public OrderValidationOptionPage(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        public int OrderIndex
        {
            get { return 110; }
        }

        public string PageCaption
        {
            get { return Resources.OrderValidationOptionPage_PageCaption; }
        }

        public string Category
        {
            get { return Resources.OrderValidationOptionPage_Category; }
        }

        public object OptionsControl
        {
            get { return m_control; }
        }

        public bool IsUserSetting
        {
            // False: these settings are stored globally, not per user.
            get { return false; }
        }

        public void LoadSettings()
        {
            m_settings = m_settingsService.GetGlobalSetting<OrderValidationSettings>() ?? new OrderValidationSettings();
            m_control.SelectedObject = m_settings;
        }

        public void SaveSettings()
        {
            // Without an earlier LoadSettings there is nothing to store, so nothing is written.
            if (m_settings != null)
            {
                m_settingsService.SetGlobalSetting(m_settings);
            }
        }
    }
}
