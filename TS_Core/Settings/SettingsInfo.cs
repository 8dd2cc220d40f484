namespace Jalbeno.Core.Settings
{
    /// <summary>Section and key of a setting the settings service reads and writes by name.</summary>
    public class SettingsInfo
    {
        public SettingsInfo()
        {
        }

        public SettingsInfo(string section, string key)
        {
            Section = section;
            Key = key;
        }

        public string Section { get; set; }

        public string Key { get; set; }
    }
}
