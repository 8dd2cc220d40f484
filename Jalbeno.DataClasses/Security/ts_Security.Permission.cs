using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_Security
    {
        /// <summary>
        /// The right of the logged-in user on the table or view: Write with UPDATE, Read with SELECT, else
        /// None (also when the database holds no such object).
        /// </summary>
        public static SQLRight GetPermission(string objectName)
        {
            TsDBA connection = ts_evt.aktConnection;
            string sql = connection.IsPostgreSql
                ? "SELECT CASE WHEN to_regclass(@p0) IS NULL THEN 0 WHEN has_table_privilege(current_user, to_regclass(@p0), 'UPDATE') THEN 2 " +
                  "WHEN has_table_privilege(current_user, to_regclass(@p0), 'SELECT') THEN 1 ELSE 0 END"
                : "SELECT CASE WHEN OBJECT_ID(@p0) IS NULL THEN 0 WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'UPDATE') = 1 THEN 2 " +
                  "WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'SELECT') = 1 THEN 1 ELSE 0 END";
            return (SQLRight)Convert.ToInt32(connection.ExecuteScalar(sql, connection.IsPostgreSql ? objectName.ToLowerInvariant() : objectName));
        }

        /// <summary>The right as a group right: Full when the user may also delete rows of the table.</summary>
        public static GroupRight GetGroupRight(string objectName)
        {
            SQLRight right = GetPermission(objectName);
            if (right < SQLRight.Write)
                return (GroupRight)right;
            TsDBA connection = ts_evt.aktConnection;
            string sql = connection.IsPostgreSql
                ? "SELECT CASE WHEN has_table_privilege(current_user, to_regclass(@p0), 'DELETE') THEN 1 ELSE 0 END"
                : "SELECT HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'DELETE')";
            return Convert.ToInt32(connection.ExecuteScalar(sql, connection.IsPostgreSql ? objectName.ToLowerInvariant() : objectName)) == 1 ? GroupRight.Full : GroupRight.Write;
        }
    }
}
