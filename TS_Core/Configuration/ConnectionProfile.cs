using System.Xml.Serialization;

namespace Jalbeno.Core.Configuration
{
    /// <summary>
    /// A database the program can connect to. ProviderName names the ADO.NET provider of a server
    /// database: "System.Data.SqlClient" (the default, SQL Server) or "Npgsql" (PostgreSQL).
    /// </summary>
    public class ConnectionProfile
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DatabaseServer { get; set; }

        [XmlAttribute]
        public string DatabaseName { get; set; }

        [XmlAttribute]
        public bool IsJetDatabase { get; set; }

        [XmlAttribute]
        public string ProviderName { get; set; }
    }
}
