namespace Jalbeno.DataClasses.Connection
{
    /// <summary>What a connection needs: server, database, login and the server type that builds it.</summary>
    public class ConnectionInfo
    {
        public string ConnectionProfileName { get; set; }

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool UseIntegratedSecurity { get; set; }

        /// <summary>The ADO.NET provider named by the connection profile ("System.Data.SqlClient" or "Npgsql").</summary>
        public string ProviderName { get; set; }

        public IServerType ServerType { get; set; }
    }
}
