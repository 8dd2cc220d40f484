using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Security
{
    public partial class ts_DataUser
    {
        /// <summary>The module groups the user is a member of.</summary>
        public IEnumerable<ts_DataGroup> MemberOfModuleGroups
        {
            get { return UserGroups.Select(g => g.Gruppe).Where(g => g != null).Distinct().ToList(); }
        }

        /// <summary>The user's right in the group for the area of rights (the best of its memberships).</summary>
        public GroupRight RightInGroup(ts_DataGroup group, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            if (group == null)
                return GroupRight.None;
            return UserGroups.Where(g => g.GruppeID == group.GruppeID && g.Berechtigungsbereich == area).Select(g => g.Schreiben).DefaultIfEmpty(GroupRight.None).Max();
        }

        /// <summary>The user's right in the group for the area as a level of SQL rights (the same values: 3 creating, 4 deleting).</summary>
        public ts_DataUserGruppe.ts_SQLRechte SQLRightInGroup(ts_DataGroup group, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            return (ts_DataUserGruppe.ts_SQLRechte)(int)RightInGroup(group, area);
        }
    }
}
