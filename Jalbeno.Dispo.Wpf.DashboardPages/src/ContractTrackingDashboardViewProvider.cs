/*
 * Offers the contract tracking dashboard page, at order index 30 between the activity page (0) and
 * the tour validation page (100), only to users who can work with contract tracking.
 * IsViewDisplayable checks two conditions in turn. First, one of the user's groups must be in the
 * contract permission area and carry a matching permission flag. Second, the cached contract
 * tracking workflows must include one assigned to the user or to one of the user's groups. The
 * page has no configuration, so both configuration members throw NotSupportedException.
 */
using System;
using System.Linq;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    [UsedImplicitly]
    public class ContractTrackingDashboardViewProvider : IDashboardViewProvider
    {
        public string Id
        {
            get
            {
                return "jalbeno.dashboard.contracttracking";
            }
        }

        public string Name
        {
            get
            {
                return Resources.ContractTrackingDashboardViewProvider_Name;
            }
        }

        public Type DashBoardViewConfigurationType
        {
            get
            {
                return null;
            }
        }

        public bool IsViewDisplayable
        {
            get
            {
                // FlagType.Any means either OwnerCanAssignContractType or OwnerCanReceive is
                // enough. A group with matching flags but another permission area does not count.
                if (!ts_evt.Security.User.UserGroups.Any(ug => ug.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Vertraege 
                    && ((ContractDataPermissions)ug.OptionsFlag).IsFlaggedWith(FlagType.Any, ContractDataPermissions.OwnerCanAssignContractType, ContractDataPermissions.OwnerCanReceive)))
                {
                    // Returning here skips the cache lookup below.
                    return false;
                }
                // Runs on every read of the property. A workflow entry matches when its ByUser is
                // the current user or any group that lists the user as a member.
                return ts_evt.BasicCache.GetData_C<ts_DataPersContractTrackingWorkflow_C>(ts_BasicData.ts_DataPersContractTrackingWorkflow)
                    .Any(n => n.ByUser == ts_evt.Security.User || ts_evt.Security.User.MemberOfGroups.Contains(n.ByUser));
            }
        }

        public int OrderIndex
        {
            get
            {
                return 30;
            }
        }

        public bool IsVisibleByDefault
        {
            get
            {
                return true;
            }
        }

        public IDashboardView CreateDashboardView(object dashboardViewConfiguration = null)
        {
            // The configuration argument is ignored; the page comes from the container.
            return Dependency.Resolve<DashboardContractTracking>();
        }

        public OperationResult ShowSettingsEditor(object dashboardViewConfiguration)
        {
            throw new NotSupportedException();
        }

        public object GetDefaultConfiguration()
        {
            throw new NotSupportedException();
        }
    }
}
