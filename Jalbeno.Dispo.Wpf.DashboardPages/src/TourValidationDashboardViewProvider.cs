/*
 * Registers the tour validation dashboard page at order index 100. Whether it can be shown and
 * whether it is visible by default both come from the injected validation service, queried on
 * every property read. The page is displayable when some group has tour statuses to edit. It is
 * visible by default only when there are contract types and statuses to edit. The page has no
 * configuration, so both configuration members throw NotSupportedException.
 */
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using System;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    [UsedImplicitly]
    public class TourValidationDashboardViewProvider : IDashboardViewProvider
    {
        private readonly IValidationService m_validationService;

        public TourValidationDashboardViewProvider(IValidationService validationService)
        {
            this.m_validationService = validationService;
        }

        public string Id
        {
            get
            {
                return "jalbeno.dashboard.tour";
            }
        }

        public string Name
        {
            get
            {
                return Resources.TourValidationDashboardViewProvider_Name;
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
                // An empty map gives Count 0 and false, so the page is not offered. This is the
                // same map the page uses to filter its tours.
                return m_validationService.GetTourStatusToEdit().Count>0;
            }
        }

        public int OrderIndex
        {
            get
            {
                return 100;
            }
        }

        public bool IsVisibleByDefault
        {
            get
            {
                // This query is separate from the tour-status query above, so a displayable page
                // can still start hidden.
                return m_validationService.GetContractTypesAndStatusToEdit().Count > 0;
            }
        }

        public IDashboardView CreateDashboardView(object dashboardViewConfiguration = null)
        {
            // The configuration argument is ignored; the page is resolved from the container.
            return Dependency.Resolve<TourValidationDashboardPage>();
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
