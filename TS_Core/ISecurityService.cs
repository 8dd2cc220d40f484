using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Core.Commands
{
    /// <summary>The permissions of the logged-in user. Its members come with the parts that call them.</summary>
    public interface ISecurityService
    {
        /// <summary>The user's rows of the permission area: the groups the user acts for there.</summary>
        IEnumerable<ts_DataUserGruppe> GetOwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich area);

        /// <summary>Whether the user has the right for some group of the permission area.</summary>
        bool HasAnyGroupWithThatRight(ts_DataUserGruppe.ts_Berechtigungsbereich area, GroupRight right);

        /// <summary>The user's right in the owner group for the area of rights.</summary>
        GroupRight GetGroupRight(ts_DataGroup group, ts_DataUserGruppe.ts_Berechtigungsbereich area);
    }
}
