using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;

namespace Jalbeno.DataClasses.Security
{
    /// <summary>
    /// A login of the database, as named in the UserModified column of a row; its row of the table
    /// Benutzer (person, inactive, group) and its rights in groups (table UserGruppe) load on first use.
    /// </summary>
    public class ts_DataUser
    {
        private bool m_loaded;
        private int? m_persNr;
        private bool m_isInactive;
        private bool m_isGroup;
        private ts_DataPersonal m_persObject;
        private List<ts_DataUserGruppe> m_userGroups;

        public ts_DataUser(string userName)
        {
            UserName = userName;
        }

        internal ts_DataUser(string userName, int? persNr, bool isInactive, bool isGroup)
        {
            UserName = userName;
            m_persNr = persNr;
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

        /// <summary>The person of the user; null when none is assigned.</summary>
        public ts_DataPersonal PersObject
        {
            get
            {
                Load();
                if (m_persObject == null && m_persNr != null)
                {
                    m_persObject = new ts_DataPersonal_C(ts_evt.aktConnection, m_persNr.Value).FirstOrDefault();
                }
                return m_persObject;
            }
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

        /// <summary>The rights of the user in groups, per permission area.</summary>
        public IList<ts_DataUserGruppe> UserGroups
        {
            get
            {
                TsDBA connection = ts_evt.aktConnection;
                return m_userGroups ?? (m_userGroups = connection.Load(ts_DataUserGruppe.SelectSql + " WHERE u.UserName = @p0", record => new ts_DataUserGruppe(connection, record), UserName));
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
                m_persNr = row.m_persNr;
                m_isInactive = row.m_isInactive;
                m_isGroup = row.m_isGroup;
            }
        }

        /// <summary>Users are equal when they have the same login.</summary>
        public override bool Equals(object obj)
        {
            ts_DataUser other = obj as ts_DataUser;
            return other != null && string.Equals(other.UserName, UserName, System.StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return (UserName ?? string.Empty).ToLowerInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return FullUserName;
        }
    }
}
