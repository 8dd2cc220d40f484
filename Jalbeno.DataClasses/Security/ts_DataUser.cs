using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>
    /// A login of the database, as named in the UserModified column of a row; users are equal when
    /// their names are. Its row of the table Benutzer (inactive, group) loads on first use.
    /// </summary>
    public partial class ts_DataUser
    {
        private bool m_loaded;
        private bool m_isInactive;
        private bool m_isGroup;

        public ts_DataUser(string userName)
        {
            UserName = userName;
        }

        internal ts_DataUser(string userName, bool isInactive, bool isGroup)
        {
            UserName = userName;
            m_isInactive = isInactive;
            m_isGroup = isGroup;
            m_loaded = true;
        }

        public string UserName { get; private set; }

        /// <summary>The name the user is shown with: the login, as the database keeps no other name of its users.</summary>
        public string FullUserName
        {
            get { return UserName; }
        }

        public bool IsInactive
        {
            get
            {
                Load();
                return m_isInactive;
            }
        }

        /// <summary>Whether the login stands for a group rather than a person.</summary>
        public bool IsGroup
        {
            get
            {
                Load();
                return m_isGroup;
            }
        }

        private void Load()
        {
            if (m_loaded)
            {
                return;
            }
            m_loaded = true;
            ts_DataUser row = ts_evt.aktConnection.Load(ts_DataUser_C.SelectSql + " WHERE UserName = @p0", ts_DataUser_C.Read, UserName).FirstOrDefault();
            if (row != null)
            {
                m_isInactive = row.m_isInactive;
                m_isGroup = row.m_isGroup;
            }
        }

        /// <summary>
        /// The database roles the user is a member of (directly or through other roles on PostgreSQL),
        /// as users.
        /// </summary>
        public IList<ts_DataUser> MemberOfGroups
        {
            get
            {
                TsDBA connection = ts_evt.aktConnection;
                string sql = connection.IsPostgreSql
                    ? "SELECT r.rolname FROM pg_roles r WHERE r.rolname <> @p0 AND pg_has_role(@p0, r.oid, 'MEMBER')"
                    : "SELECT r.name FROM sys.database_role_members m JOIN sys.database_principals r ON r.principal_id = m.role_principal_id " +
                      "JOIN sys.database_principals u ON u.principal_id = m.member_principal_id WHERE u.name = @p0";
                return connection.Load(sql, record => new ts_DataUser(record.GetString(0)), UserName);
            }
        }

        /// <summary>The rows of the table UserGruppe for the user and the roles the user is a member of.</summary>
        public IList<ts_DataUserGruppe> UserGroups
        {
            get { return new ts_DataUserGruppe_C(ts_evt.aktConnection, MemberOfGroups.Select(g => g.UserName).Concat(new[] { UserName })); }
        }

        public override bool Equals(object obj)
        {
            ts_DataUser other = obj as ts_DataUser;
            return other != null && string.Equals(UserName, other.UserName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return UserName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(UserName);
        }

        public static bool operator ==(ts_DataUser left, ts_DataUser right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(ts_DataUser left, ts_DataUser right)
        {
            return !(left == right);
        }

        /// <summary>The person record of the user (whose LoginName is the login); null when there is none.</summary>
        public ts_DataPersonal PersObject
        {
            get
            {
                TsDBA connection = ts_evt.aktConnection;
                return connection.Load(ts_DataPersonal.SelectSql + " WHERE t.LoginName = @p0", record => new ts_DataPersonal(connection, record), UserName).FirstOrDefault();
            }
        }

        public override string ToString()
        {
            return FullUserName;
        }
    }
}
