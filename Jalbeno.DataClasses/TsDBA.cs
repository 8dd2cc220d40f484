/*
 * Runs each statement on its own connection, opened through the server type and disposed when the
 * call ends, so no connection is held between calls. Load, ExecuteNonQuery and ExecuteScalar all
 * go through OpenConnection and CreateCommand, which binds the values as numbered parameters. The
 * connection settings and server type are fixed at construction and also supply the login name and
 * database kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Jalbeno.DataClasses.Connection;

namespace Jalbeno.DataClasses
{
    /// <summary>
    /// The database connection of a session. Every statement runs on a pooled ADO.NET connection built by
    /// the server type; values go in as parameters @p0, @p1, ... in the order given.
    /// </summary>
    public partial class TsDBA
    {
        private readonly ConnectionInfo m_connectionInfo;
        private readonly IServerType m_serverType;

        /// <summary>Opens the connection once, so a wrong server, database or login fails here.</summary>
        public TsDBA(ConnectionInfo connectionInfo, IServerType serverType)
        {
            m_connectionInfo = connectionInfo;
            m_serverType = serverType;

            using (DbConnection connection = OpenConnection())
            {
            }
        }

        public TsDataBaseType DatabaseType
        {
            get { return m_serverType.DatabaseType; }
        }

        /// <summary>The login of the session (the Windows user under integrated security).</summary>
        public string UserName
        {
            get { return m_connectionInfo.UseIntegratedSecurity ? Environment.UserName : m_connectionInfo.UserName; }
        }

        public bool IsPostgreSql
        {
            get { return string.Equals(m_connectionInfo.ProviderName, SqlServerType.NpgsqlProvider, StringComparison.OrdinalIgnoreCase); }
        }

        /// <summary>Reads every row of the query through <paramref name="read"/>.</summary>
        public List<T> Load<T>(string sql, Func<IDataRecord, T> read, params object[] values)
        {
            List<T> result = new List<T>();
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, values))
            using (DbDataReader reader = command.ExecuteReader())
            {
                // read gets the reader itself as the current record, so it must copy out what it
                // needs before the next Read. The list is returned after the connection is closed.
                while (reader.Read())
                {
                    result.Add(read(reader));
                }
            }
            return result;
        }

        public int ExecuteNonQuery(string sql, params object[] values)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, values))
            {
                // Returns the number of affected rows, which LogLastLogin relies on.
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string sql, params object[] values)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql, values))
            {
                object value = command.ExecuteScalar();
                // A database NULL comes back as null, as does an empty result, for which ADO.NET
                // already returns null.
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// Records the login of this user: time, machine, client version and the client's update settings.
        /// </summary>
        public void LogLastLogin(bool enableAutoUpdate, string updateUrl)
        {
            // GetEntryAssembly is null when the process was not started from a managed executable,
            // so the executing assembly's version is used instead.
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            // A null update URL is stored as an empty string. The same six values back both
            // statements below, matched by index.
            object[] values = { UserName, DateTime.Now, Environment.MachineName, entry.GetName().Version.ToString(), enableAutoUpdate, updateUrl ?? string.Empty };

            // The update runs first; zero affected rows means this user has no row yet, so one is
            // inserted.
            if (ExecuteNonQuery("UPDATE LastLogin SET LoginTime = @p1, MachineName = @p2, ClientVersion = @p3, AutoUpdate = @p4, UpdateUrl = @p5 WHERE UserName = @p0", values) == 0)
            {
                ExecuteNonQuery("INSERT INTO LastLogin (UserName, LoginTime, MachineName, ClientVersion, AutoUpdate, UpdateUrl) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", values);
            }
        }

        private DbConnection OpenConnection()
        {
            DbConnection connection = m_serverType.CreateConnection(m_connectionInfo);
            try
            {
                // If Open fails, the connection object is disposed before the exception is
                // rethrown; on success, the caller owns it and must dispose it.
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        private static DbCommand CreateCommand(DbConnection connection, string sql, object[] values)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                // Names follow the position in values, so the third value becomes @p2.
                parameter.ParameterName = "@p" + i;
                object value = values[i];
                // Null becomes DBNull.Value because ADO.NET does not send a plain null as SQL
                // NULL. An enum is sent as its integer, so JalbenoProduct.DispoManagement goes as
                // 2.
                parameter.Value = value == null ? DBNull.Value : value is Enum ? Convert.ToInt32(value) : value;
                command.Parameters.Add(parameter);
            }
            return command;
        }
    }
}
