/*
 * Creates an unopened connection for the profile's server. A provider name of Npgsql, matched
 * without regard to case, gives a PostgreSQL connection. Any other name, null included, gives a
 * SQL Server connection. Both builders take the host and the database from the profile, name the
 * application, and set the user name and password only when integrated security is off.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using Npgsql;

namespace Jalbeno.DataClasses.Connection
{
    /// <summary>
    /// A database server reached through the ADO.NET provider the connection profile names: SQL Server
    /// through System.Data.SqlClient (the default), PostgreSQL through Npgsql.
    /// </summary>
    public class SqlServerType : IServerType
    {
        public const string NpgsqlProvider = "Npgsql";

        public TsDataBaseType DatabaseType
        {
            get { return TsDataBaseType.SqlServer; }
        }

        public DbConnection CreateConnection(ConnectionInfo connectionInfo)
        {
            // string.Equals treats a null provider name as unequal, so a profile without a
            // provider falls through to SQL Server.
            if (string.Equals(connectionInfo.ProviderName, NpgsqlProvider, StringComparison.OrdinalIgnoreCase))
            {
                NpgsqlConnectionStringBuilder npgsql = new NpgsqlConnectionStringBuilder
                {
                    Host = connectionInfo.ServerName,
                    Database = connectionInfo.DatabaseName,
                    ApplicationName = "Jalbeno"
                };
                // Without a user name Npgsql logs in with the integrated (Kerberos/SSPI) login.
                if (!connectionInfo.UseIntegratedSecurity)
                {
                    npgsql.Username = connectionInfo.UserName;
                    npgsql.Password = connectionInfo.Password;
                }
                return new NpgsqlConnection(npgsql.ConnectionString);
            }

            SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder
            {
                DataSource = connectionInfo.ServerName,
                InitialCatalog = connectionInfo.DatabaseName,
                IntegratedSecurity = connectionInfo.UseIntegratedSecurity,
                ApplicationName = "Jalbeno"
            };
            // With integrated security, the Windows login is used and the user name and password
            // stay unset.
            if (!connectionInfo.UseIntegratedSecurity)
            {
                sql.UserID = connectionInfo.UserName;
                sql.Password = connectionInfo.Password;
            }
            return new SqlConnection(sql.ConnectionString);
        }
    }
}
