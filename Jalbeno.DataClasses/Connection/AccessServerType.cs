/*
 * Builds an OLE DB connection to an Access database file from the connection profile, joining the
 * folder and the file name into the data source.
 */
using System.Data.Common;
using System.Data.OleDb;

namespace Jalbeno.DataClasses.Connection
{
    /// <summary>An Access (Jet) database file reached through OLE DB; the server name is the file's folder.</summary>
    public class AccessServerType : IServerType
    {
        public TsDataBaseType DatabaseType
        {
            get { return TsDataBaseType.Access; }
        }

        public DbConnection CreateConnection(ConnectionInfo connectionInfo)
        {
            // A null ServerName leaves just the database name as the path. A rooted DatabaseName
            // makes Path.Combine ignore the folder.
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder
            {
                Provider = "Microsoft.Jet.OLEDB.4.0",
                DataSource = System.IO.Path.Combine(connectionInfo.ServerName ?? string.Empty, connectionInfo.DatabaseName)
            };
            // The Jet database password property is set only when a password is given.
            if (!string.IsNullOrEmpty(connectionInfo.Password))
            {
                builder["Jet OLEDB:Database Password"] = connectionInfo.Password;
            }
            return new OleDbConnection(builder.ConnectionString);
        }
    }
}
