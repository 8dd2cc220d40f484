/*
 * Registers the payment reminder page with the dashboard. It has no configuration, so the settings
 * editor and default configuration calls throw NotSupportedException. Whether the view is shown
 * depends on the current user's group permissions.
 */
using System;
using System.Linq;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Forms.DashboardPages;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    [UsedImplicitly]
    public class PaymentReminderDashboardViewProvider : IDashboardViewProvider
    {
        public string Id
        {
            get { return "jalbeno.dashboard.paymentreminder"; }
        }

        public string Name
        {
            get { return Resources.PaymentReminderDashboardViewProvider_Name; }
        }

        public Type DashBoardViewConfigurationType
        {
            // Null marks that this view takes no configuration object.
            get { return null; }
        }

        public bool IsViewDisplayable
        {
            get
            {
                // The view is shown only when the user has a group in the Chefkasse area and also
                // a group, not necessarily the same one, in the Auftrag area whose option flags
                // include Create. Any other user gets false.
                if (DataClasses.Global.ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Chefkasse))
                {
                    return DataClasses.Global.ts_evt.Security.User.UserGroups.Any(
                        n =>
                        n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Auftrag &&
                        ((ContractDataPermissions) n.OptionsFlag).IsFlaggedWith(ContractDataPermissions.Create));
                }
                return false;
            }
        }

        public int OrderIndex
        {
            get { return 20; }
        }

        public bool IsVisibleByDefault
        {
            get { return true; }
        }

        /// <summary>
        /// The configuration argument is ignored; the page comes from the container.
        /// </summary>
        public IDashboardView CreateDashboardView(object dashboardViewConfiguration = null)
        {
            return Dependency.Resolve<DashboardPayReminder>();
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
