using System;

namespace Jalbeno.DataClasses.AttributeClasses
{
    /// <summary>
    /// Section and key under which a setting is stored: set on a settings class as attribute, or
    /// made as an object for a setting read by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SettingsInfo : Attribute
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
