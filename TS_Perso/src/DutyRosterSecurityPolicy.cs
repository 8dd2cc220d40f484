/*
 * Grants view access only when the current user belongs to at least one group whose permission
 * area is Schichteinsatz and whose group module is Perso.
 */
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Policies;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Perso
{
    public class DutyRosterSecurityPolicy :IViewSecurityPolicy
    {
        public bool HasAccess(IViewConfiguration viewConfiguration)
        {
            return ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Schichteinsatz && n.Gruppe.Modul == ts_Module.Perso); 
        }  
    }

}
