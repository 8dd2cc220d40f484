/*
 * Stores each dashboard view's configuration as a user setting, keyed by provider id in the
 * "dashboard" section and held as an XML string. Loading falls back to the provider's default
 * configuration when nothing is stored. EditConfiguration combines load, the provider's editor and
 * save.
 */
using Jalbeno.Core.Wpf.Properties;
using Jalbeno.Core.Settings;
using Jalbeno.Framework;
using Jalbeno.Framework.Tools;
using System.Text;

namespace Jalbeno.Core.Wpf.Dashboard
{
    public class DashboardViewService : IDashboardViewService
    {
        private readonly ISettingsService m_settingsService;

        public DashboardViewService(ISettingsService settingsService)
        {
            m_settingsService = settingsService;
        }

        public void SaveConfiguration(IDashboardViewProvider provider, object configuration)
        {
            // Providers without a configuration type have nothing to store, so the call does
            // nothing.
            if (provider.DashBoardViewConfigurationType == null) { return; }
            string jsonConfiguration = null;
            // A null configuration writes a null setting, which LoadConfiguration later treats as
            // absent and answers with the default.
            if (configuration != null)
            {
                jsonConfiguration = ts_Serialization.SerializeToXmlString(provider.DashBoardViewConfigurationType, configuration, Encoding.UTF8);                
            }
            m_settingsService.SetUserSetting<string>(new SettingsInfo()
            {
                Section = "dashboard",
                Key = provider.Id
            }, jsonConfiguration);
        }

        public object LoadConfiguration(IDashboardViewProvider provider)
        {
            if (provider.DashBoardViewConfigurationType == null) { return null; }
            string jsonConfiguration = m_settingsService.GetUserSetting<string>(new SettingsInfo()
            {
                Section = "dashboard",
                Key = provider.Id
            });
            // Both a missing and an empty stored value give the provider's default instead of an
            // attempt to deserialize.
            if (string.IsNullOrEmpty(jsonConfiguration))
            {
                return provider.GetDefaultConfiguration();
            }
            var config = ts_Serialization.DeserializeFromXmlString(provider.DashBoardViewConfigurationType, jsonConfiguration);
            return config;
        }

        public OperationResult EditConfiguration(IDashboardViewProvider provider, object configuration = null)
        {
            if (provider.DashBoardViewConfigurationType == null)
            {
                return OperationResult.Failed(string.Format(Resources.DashboardViewService_EditConfigurationNotSupported, provider.Name));
            }

            // Configuration is chosen in order: the caller's object, then the stored one, then the
            // provider default.
            if (configuration == null)
            {
                configuration = LoadConfiguration(provider);
            }

            if (configuration == null)
            {
                configuration = provider.GetDefaultConfiguration();
            }

            OperationResult editResult = provider.ShowSettingsEditor(configuration);
            // On cancel or failure the editor's own result is returned and nothing is saved.
            if (!editResult.Success)
            {
                return editResult;
            }

            SaveConfiguration(provider, configuration);

            return OperationResult.Succeeded();
        }
    }
}
