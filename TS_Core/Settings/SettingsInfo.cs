namespace Jalbeno.Core.Settings
{
    /// <summary>Section and key (in a context) of a setting the settings service reads and writes by name.</summary>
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

        /// <summary>Where the setting is used (e.g. a view); settings of other contexts with the same section and key are others.</summary>
        public string Context { get; set; }

        /// <summary>The section the setting is kept under: the context's section when there is a context.</summary>
        internal string StoredSection
        {
            get { return string.IsNullOrEmpty(Context) ? Section : Context + "/" + Section; }
        }
    }
}
