using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Jalbeno.DataClasses
{
    public partial class TsDBA
    {
        /// <summary>
        /// Runs a T-SQL statement (values as @p0, @p1, ...) and hands its reader to the action. Such
        /// statements are written for SQL Server; on another server they are refused. SqlParameters among the
        /// values are taken as they are.
        /// </summary>
        public void ExecuteReader(string sql, Action<SqlDataReader> readerAction, CommandType commandType = CommandType.Text, params object[] values)
        {
            using (DbConnection connection = OpenConnection())
            {
                var sqlConnection = connection as SqlConnection;
                if (sqlConnection == null)
                    throw new NotSupportedException("The statement is T-SQL and runs on SQL Server only; this database is " + DatabaseType + ".");
                using (var command = new SqlCommand(sql, sqlConnection) { CommandType = commandType })
                {
                    for (int i = 0; i < (values ?? new object[0]).Length; i++)
                    {
                        var parameter = values[i] as SqlParameter;
                        if (parameter != null)
                            command.Parameters.Add(parameter);
                        else
                            command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                    }
                    using (SqlDataReader reader = command.ExecuteReader())
                        readerAction(reader);
                }
            }
        }
    }
}
