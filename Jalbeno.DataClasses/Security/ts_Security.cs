using System;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>The security state of a session: the roles of the logged-in user in the database.</summary>
    public partial class ts_Security
    {
        /// <summary>The logged-in user: the login of the session's connection.</summary>
        public ts_DataUser User
        {
            get { return new ts_DataUser(ts_evt.aktConnection.UserName); }
        }

        /// <summary>The right of the logged-in user in the permission area: write with a group of write right, read with any group of it.</summary>
        public static ts_enumRight GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            ts_DataUserGruppe[] groups = ts_evt.Security.User.UserGroups.Where(g => g.Berechtigungsbereich == area).ToArray();
            return groups.Any(g => g.HasWriteRight) ? ts_enumRight.Write : groups.Length > 0 ? ts_enumRight.Read : ts_enumRight.None;
        }

        /// <summary>
        /// True when the logged-in user belongs to the database role: IS_MEMBER on SQL Server, the role
        /// membership of the current user on PostgreSQL.
        /// </summary>
        public static bool IsMemberInDatabaseRole(string role)
        {
            TsDBA connection = ts_evt.aktConnection;
            string sql = connection.IsPostgreSql
                ? "SELECT COUNT(*) FROM pg_roles WHERE rolname = @p0 AND pg_has_role(current_user, oid, 'MEMBER')"
                : "SELECT IS_MEMBER(@p0)";
            object result = connection.ExecuteScalar(sql, role);
            return result != null && Convert.ToInt32(result) > 0;
        }
    }
}
