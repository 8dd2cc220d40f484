using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Jalbeno.Core.Settings
{
    /// <summary>
    /// The settings of the Windows user, in the user's application data: the selected connection profile,
    /// the choices per profile and the UI language.
    /// </summary>
    [DataContract(Namespace = "")]
    public class UserSettings
    {
        private static readonly DataContractSerializer s_serializer = new DataContractSerializer(typeof(UserSettings));

        [DataMember]
        private Dictionary<string, ConnectionSetting> m_connectionSettings = new Dictionary<string, ConnectionSetting>();

        public static string DefaultSettingsFile
        {
            get { return Path.Combine(SettingsFolder, "UserSettings.xml"); }
        }

        /// <summary>The file of former versions; read when <see cref="DefaultSettingsFile"/> does not exist yet.</summary>
        public static string DefaultOldSettingsFile
        {
            get { return Path.Combine(SettingsFolder, "Settings.xml"); }
        }

        private static string SettingsFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Jalbeno"); }
        }

        /// <summary>The name of the connection profile chosen last.</summary>
        [DataMember]
        public string SelectedSetting { get; set; }

        /// <summary>The name of the UI culture chosen by the user; empty for none.</summary>
        [DataMember]
        public string UICulture { get; set; }

        /// <summary>The choices per connection profile name.</summary>
        public Dictionary<string, ConnectionSetting> ConnectionSettings
        {
            get { return m_connectionSettings ?? (m_connectionSettings = new Dictionary<string, ConnectionSetting>()); }
        }

        public static UserSettings LoadFromFile(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                return (UserSettings)s_serializer.ReadObject(stream);
            }
        }

        public void SaveToFile(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream stream = File.Create(file))
            {
                s_serializer.WriteObject(stream, this);
            }
        }
    }
}
