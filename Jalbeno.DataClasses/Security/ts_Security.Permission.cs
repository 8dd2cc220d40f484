using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_Security
    {
        /// <summary>
        /// The right of the logged-in user on the table from the database's privileges: Delete when they
        /// may delete rows, Write when they may change them, Read when they may read them; at most the
        /// highest right given.
        /// </summary>
        public static SQLRight GetPermission(string table, SQLRight highest = SQLRight.Delete)
        {
            TsDBA connection = ts_evt.aktConnection;
            string name = connection.IsPostgreSql ? table.ToLowerInvariant() : table;
            string sql = connection.IsPostgreSql
                ? "SELECT CASE WHEN has_table_privilege(current_user, @p0, 'DELETE') THEN 3 WHEN has_table_privilege(current_user, @p0, 'UPDATE') THEN 2 WHEN has_table_privilege(current_user, @p0, 'SELECT') THEN 1 ELSE 0 END"
                : "SELECT CASE WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'DELETE') = 1 THEN 3 WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'UPDATE') = 1 THEN 2 WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'SELECT') = 1 THEN 1 ELSE 0 END";
            var right = (SQLRight)Convert.ToInt32(connection.ExecuteScalar(sql, name));
            return right > highest ? highest : right;
        }
    }
}
