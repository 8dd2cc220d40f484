using System.Xml.Serialization;

namespace Jalbeno.Core.Configuration
{
    /// <summary>Whether the program looks for an update at start, and where (see UpdateController).</summary>
    public class UpdateConfiguration
    {
        [XmlAttribute]
        public bool EnableAutoUpdate { get; set; }

        [XmlAttribute]
        public string UpdateUrl { get; set; }
    }
}
