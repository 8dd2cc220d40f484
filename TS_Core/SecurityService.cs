/*
 * Answers each call from the current user's group memberships in ts_evt.Security.User, filtered by
 * permission area; nothing is cached here.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core
{
    /// <summary>The ISecurityService registered by the program start: the rights of ts_evt.Security.User.</summary>
    public class SecurityService : ISecurityService
    {
        public IEnumerable<ts_DataUserGruppe> GetOwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            // ToList gives the caller a fixed list instead of a query over the user's groups.
            return ts_evt.Security.User.UserGroups.Where(ug => ug.Berechtigungsbereich == area).ToList();
        }

        public bool HasAnyGroupWithThatRight(ts_DataUserGruppe.ts_Berechtigungsbereich area, GroupRight right)
        {
            // Exact match on Schreiben: a group with any other right doesn't count.
            return ts_evt.Security.User.UserGroups.Any(ug => ug.Berechtigungsbereich == area && ug.Schreiben == right);
        }

        public GroupRight GetGroupRight(ts_DataGroup group, ts_DataUserGruppe.ts_Berechtigungsbereich area)
        {
            return ts_evt.Security.User.RightInGroup(group, area);
        }
    }
}
