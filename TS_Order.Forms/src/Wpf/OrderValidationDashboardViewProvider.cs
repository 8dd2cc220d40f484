/*
 * Provides the dashboard page of orders awaiting approval, shown only to users with write right in
 * ordering; the view has no configuration, so its settings methods are not supported.
 */
using System;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Order.Forms.Properties;

namespace Jalbeno.Order.Wpf.DashboardPages
{
    /// <summary>Offers the start page the orders awaiting the user's approval; displayable for users who approve orders.</summary>
    [UsedImplicitly]
    public class OrderValidationDashboardViewProvider : IDashboardViewProvider
    {
        public string Id
        {
            get { return "jalbeno.dashboard.order"; }
        }

        public string Name
        {
            get { return Resources.OrderValidationOptionPage_PageCaption; }
        }

        public Type DashBoardViewConfigurationType
        {
            // Null: this view takes no configuration.
            get { return null; }
        }

        public bool IsViewDisplayable
        {
            // True only when the ordering right is exactly Write.
            get { return ts_Security.GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich.Bestellwesen) == ts_enumRight.Write; }
        }

        public int OrderIndex
        {
            get { return 110; }
        }

        public bool IsVisibleByDefault
        {
            // Users who may see the view get it on their dashboard by default.
            get { return IsViewDisplayable; }
        }

        public IDashboardView CreateDashboardView(object dashboardViewConfiguration = null)
        {
            // The configuration argument is ignored; the page is taken from the container.
            return Dependency.Resolve<OrderValidationDashboardPage>();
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
