using System;

namespace Jalbeno.DataClasses.AttributeClasses
{
    /// <summary>
    /// Section and key under which a settings class is stored ([SettingsInfo("section", "key")]); a setting
    /// read by name takes a Jalbeno.Core.Settings.SettingsInfo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SettingsInfoAttribute : Attribute
    {
        public SettingsInfoAttribute(string section, string key)
        {
            Section = section;
            Key = key;
        }

        public string Section { get; private set; }

        public string Key { get; private set; }
    }
}
