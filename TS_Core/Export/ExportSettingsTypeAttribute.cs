using System;

namespace Jalbeno.Core.Export
{
    /// <summary>The type (assembly-qualified name) of the settings of a configurable export.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportSettingsTypeAttribute : Attribute
    {
        public ExportSettingsTypeAttribute(string settingsTypeName)
        {
            SettingsTypeName = settingsTypeName;
        }

        public string SettingsTypeName { get; private set; }
    }
}
