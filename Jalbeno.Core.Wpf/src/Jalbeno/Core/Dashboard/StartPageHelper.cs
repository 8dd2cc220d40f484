using Jalbeno.Core.Settings;

namespace Jalbeno.Core.Dashboard
{
    /// <summary>Reads and writes the start page options of the logged-in user (user setting "dashboard", "startpageoptions").</summary>
    public static class StartPageHelper
    {
        private static readonly SettingsInfo OptionsSettingsInfo = new SettingsInfo("dashboard", "startpageoptions");

        /// <summary>The stored options; without any, the page is shown at start with the default views.</summary>
        public static StartPageOptions LoadStartPageOptions(ISettingsService settingsService)
        {
            return settingsService.GetUserSetting<StartPageOptions>(OptionsSettingsInfo) ?? new StartPageOptions { ShowPageOnStartup = true };
        }

        public static void SaveStartPageOptions(ISettingsService settingsService, StartPageOptions options)
        {
            settingsService.SetUserSetting(OptionsSettingsInfo, options);
        }
    }
}
