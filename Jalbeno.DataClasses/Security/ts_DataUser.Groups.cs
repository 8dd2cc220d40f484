using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_DataUser
    {
        /// <summary>The module groups the user is a member of.</summary>
        public IEnumerable<ts_DataGroup> MemberOfModuleGroups
        {
            get { return UserGroups.Select(g => g.Gruppe).Where(g => g != null).Distinct().ToList(); }
        }

        /// <summary>The name the user is shown with.</summary>
        public string DisplayValue
        {
            get { return FullUserName; }
        }

        /// <summary>The number of the login in the database (its role oid on PostgreSQL, its user id on SQL Server); 0 when unknown.</summary>
        public int UserID
        {
            get
            {
                TsDBA connection = ts_evt.aktConnection;
                object id = connection.ExecuteScalar(connection.IsPostgreSql ? "SELECT CAST(oid AS INT) FROM pg_roles WHERE rolname = @p0" : "SELECT DATABASE_PRINCIPAL_ID(@p0)", UserName);
                return id == null ? 0 : Convert.ToInt32(id);
            }
        }

        /// <summary>The right of the user for the group in the area: the highest of its memberships; None without one.</summary>
        public GroupRight RightInGroup(ts_DataGroup group, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            if (group == null)
                return GroupRight.None;
            return UserGroups.Where(ug => ug.GruppeID == group.GruppeID && ug.Berechtigungsbereich == area && ug.Schreiben != GroupRight.Reservations)
                             .Select(ug => ug.Schreiben).DefaultIfEmpty(GroupRight.None).Max();
        }

        /// <summary>The user's main group: the group of the first membership in the module area that grants writing; null without one.</summary>
        public ts_DataGroup PrimaerGruppe
        {
            get
            {
                return UserGroups.Where(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Module && ug.HasWriteRight)
                                 .Select(ug => ug.Gruppe).FirstOrDefault(g => g != null);
            }
        }

        /// <summary>The group new data of the user belongs to (the <see cref="PrimaerGruppe"/>).</summary>
        public ts_DataGroup GetDefaultGroup()
        {
            return PrimaerGruppe;
        }

        /// <summary>The user's right in the group for the area as a level of SQL rights (the same values: 3 creating, 4 deleting).</summary>
        public ts_DataUserGruppe.ts_SQLRechte SQLRightInGroup(ts_DataGroup group, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            return (ts_DataUserGruppe.ts_SQLRechte)(int)RightInGroup(group, area);
        }
    }
}
