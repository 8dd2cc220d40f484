/*
 * Reads and writes the installation's configuration as XML through one shared serializer; both
 * methods work on a whole file at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Jalbeno.Core.Configuration
{
    /// <summary>
    /// The configuration of the installation, kept next to the program (ApplicationConfig.xml): the
    /// connection profiles and the update settings.
    /// </summary>
    [XmlRoot("ApplicationConfig")]
    public class ApplicationConfig
    {
        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(ApplicationConfig));

        /// <summary>
        /// XmlSerializer calls this constructor before reading. A file without profiles or update
        /// settings therefore still loads, with an empty list and default update settings.
        /// </summary>
        public ApplicationConfig()
        {
            ConnectionProfiles = new List<ConnectionProfile>();
            Update = new UpdateConfiguration();
        }

        public static string DefaultConfigFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ApplicationConfig.xml"); }
        }

        [XmlArrayItem("ConnectionProfile")]
        public List<ConnectionProfile> ConnectionProfiles { get; set; }

        public UpdateConfiguration Update { get; set; }

        public static ApplicationConfig LoadFromFile(string file)
        {
            // A missing file throws from File.OpenRead, and malformed XML throws from Deserialize.
            using (FileStream stream = File.OpenRead(file))
            {
                return (ApplicationConfig)s_serializer.Deserialize(stream);
            }
        }

        public void SaveToFile(string file)
        {
            // File.Create truncates an existing file, so the whole configuration is rewritten each
            // time.
            using (FileStream stream = File.Create(file))
            {
                s_serializer.Serialize(stream, this);
            }
        }
    }
}
