using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_Security
    {
        /// <summary>
        /// The right of the logged-in user on the table or view from the database's privileges: Delete when they
        /// may delete rows, Write when they may change them, Read when they may read them, else None (also when
        /// the database holds no such object); at most the highest right given (Write unless asked for Delete).
        /// </summary>
        public static SQLRight GetPermission(string objectName, SQLRight highest = SQLRight.Write)
        {
            TsDBA connection = ts_evt.aktConnection;
            string sql = connection.IsPostgreSql
                ? "SELECT CASE WHEN to_regclass(@p0) IS NULL THEN 0 WHEN has_table_privilege(current_user, to_regclass(@p0), 'DELETE') THEN 3 " +
                  "WHEN has_table_privilege(current_user, to_regclass(@p0), 'UPDATE') THEN 2 WHEN has_table_privilege(current_user, to_regclass(@p0), 'SELECT') THEN 1 ELSE 0 END"
                : "SELECT CASE WHEN OBJECT_ID(@p0) IS NULL THEN 0 WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'DELETE') = 1 THEN 3 " +
                  "WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'UPDATE') = 1 THEN 2 WHEN HAS_PERMS_BY_NAME(@p0, 'OBJECT', 'SELECT') = 1 THEN 1 ELSE 0 END";
            var right = (SQLRight)Convert.ToInt32(connection.ExecuteScalar(sql, connection.IsPostgreSql ? objectName.ToLowerInvariant() : objectName));
            return right > highest ? highest : right;
        }

        /// <summary>The right as a group right: Full when the user may also delete rows of the table.</summary>
        public static GroupRight GetGroupRight(string objectName)
        {
            SQLRight right = GetPermission(objectName, SQLRight.Delete);
            if (right < SQLRight.Write)
                return (GroupRight)right;
            return right == SQLRight.Delete ? GroupRight.Full : GroupRight.Write;
        }
    }
}
