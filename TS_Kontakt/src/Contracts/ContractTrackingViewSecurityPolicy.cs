/*
 * Allows a view only when the current user belongs to a user group in the contracts permission
 * area whose option flags match the contract tracking permissions.
 */
namespace Jalbeno.Kontakt.Contracts
{
    using Jalbeno.DataClasses.Global;
    using System.Linq;
    using Jalbeno.Core.Commands;
    using Jalbeno.Framework.Annotations;
    using Jalbeno.DataClasses.Security;
    using Jalbeno.Core.Policies;

    [UsedImplicitly]
    public class ContractTrackingViewSecurityPolicy : IViewSecurityPolicy
    {
        public bool HasAccess(IViewConfiguration viewConfiguration)
        {
            // Both conditions must hold within the same group. A matching flag in a group from
            // another permission area does not count, and a user with no groups gets false from
            // Any.
            return ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Contracts
                && ((ContractDataPermissions)n.OptionsFlag).IsFlaggedWith(FlagType.Any, ContractDataPermissions.ViewEditContractTracking, ContractDataPermissions.ViewContractTrackingOnly));
        }
    }
}
