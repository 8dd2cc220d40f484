/*
 * Allows a view only when the current user belongs to at least one user group whose
 * Berechtigungsbereich is Contract.
 */
using System.Linq;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Policies;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.Kontakt.Contracts
{
	public class ContractManagementSecurityPolicy : IViewSecurityPolicy
	{
		public bool HasAccess(IViewConfiguration viewConfiguration)
		{
			// A user with no groups gets false.
			return ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Contract);
		}
	}
}
