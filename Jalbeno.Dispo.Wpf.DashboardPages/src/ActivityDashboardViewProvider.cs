/*
 * Registers the activity dashboard page under a fixed id and a localized name, always displayable
 * and visible by default, with order index 0. Each CreateDashboardView call resolves a
 * DashboardActivityPage from the container. The page takes no configuration: the configuration
 * type is null, and the settings editor and default configuration members throw
 * NotSupportedException.
 */
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using System;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    [UsedImplicitly]
    public class ActivityDashboardViewProvider : IDashboardViewProvider
    {
        public string Id
        {
            get
            {
                return "jalbeno.dashboard.activities";
            }
        }

        public string Name
        {
            get
            {
                return Resources.ActivityDashboardViewProvider_Name;
            }
        }

        public Type DashBoardViewConfigurationType
        {
            get
            {
                // Null marks the view as having no configuration type.
                return null;
            }
        }

        public bool IsViewDisplayable
        {
            get
            {
                return true;
            }
        }

        public int OrderIndex
        {
            get
            {
                return 0;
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
            // The configuration argument is ignored; the container must be able to supply the
            // page's constructor services, IActivityViewService and ISecurityService.
            return Dependency.Resolve<DashboardActivityPage>();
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
