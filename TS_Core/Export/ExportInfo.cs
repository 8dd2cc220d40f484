using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.Core.Export
{
    /// <summary>What an export provider's attributes tell: its settings type and its settings pages.</summary>
    public class ExportInfo
    {
        public ExportInfo(string settingsTypeName, IEnumerable<string> settingsPagesTypeNames)
        {
            SettingsTypeName = settingsTypeName;
            SettingsPagesTypeNames = settingsPagesTypeNames.ToList();
        }

        /// <summary>The assembly-qualified name of the settings type; null when the export has no settings.</summary>
        public string SettingsTypeName { get; private set; }

        public bool IsConfigurable
        {
            get { return !string.IsNullOrEmpty(SettingsTypeName); }
        }

        /// <summary>The settings pages (assembly-qualified type names) in their order.</summary>
        public IList<string> SettingsPagesTypeNames { get; private set; }

        public bool HasSettingsPages
        {
            get { return SettingsPagesTypeNames.Count > 0; }
        }
    }
}
