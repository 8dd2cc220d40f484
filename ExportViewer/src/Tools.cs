using System;
using System.IO;
using System.Reflection;
using System.Text;
using Jalbeno.Framework.Tools;

namespace ClassLibrary
{
    /// <summary>
    /// Loads and saves the user settings (XML in the user's application data folder) and tells the
    /// program's version.
    /// </summary>
    public static class Tools
    {
        public static string UserSettingsFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "jalbeno", "ExportViewer", "ExportViewerUserSettings.xml");

        /// <summary>The saved settings; the defaults when none were saved yet.</summary>
        public static ExportViewerUserSettings LoadUserSettings()
        {
            if (!File.Exists(UserSettingsFileName))
                return new ExportViewerUserSettings();

            return UserSettingsFileName.LoadObjectFromFile<ExportViewerUserSettings>(Encoding.UTF8);
        }

        public static void SaveUserSettings(ExportViewerUserSettings userSettings)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserSettingsFileName));
            ts_Serialization.SaveObjectToFile(userSettings, UserSettingsFileName, Encoding.UTF8);
        }

        public static string GetEntryAssemblyVersion()
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }
    }
}
