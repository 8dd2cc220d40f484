/*
 * Registers the history page with the dashboard by supplying its id, display name, settings type
 * and defaults. It creates configured pages from the container and opens the settings dialog. The
 * dialog is resolved lazily, so it is only built on the first settings edit.
 */
using System;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.Dispo.History;
using Jalbeno.Dispo.Wpf.Properties;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    [UsedImplicitly]
    public class HistoryDashboardViewProvider : IDashboardViewProvider
    {
        private readonly IMainWindow m_mainWindow;
        private readonly Lazy<IHistoryDashboardViewSettings> m_settingsDialog;

        public HistoryDashboardViewProvider(IMainWindow mainWindow, Lazy<IHistoryDashboardViewSettings> settingsDialog)
        {
            m_mainWindow = mainWindow;
            m_settingsDialog = settingsDialog;
        }

        public string Id
        {
            get { return "jalbeno.dashboard.history"; }
        }

        public string Name
        {
            get { return Resources.HistoryDashboardViewProvider_Name; }
        }

        public Type DashBoardViewConfigurationType
        {
            get { return typeof(HistoryDashboardViewSettings); }
        }

        public bool IsViewDisplayable
        {
            get { return true; }
        }

        public int OrderIndex
        {
            get { return 100; }
        }

        public bool IsVisibleByDefault
        {
            get { return true; }
        }

        public IDashboardView CreateDashboardView(object dashboardViewConfiguration = null)
        {
            // The parameter defaults to null, but a configuration is required here, and it must be
            // a HistoryDashboardViewSettings or the cast throws.
            Jalbeno.Framework.Requires.NotNull(dashboardViewConfiguration, "dashboardViewConfiguration");
            var configuration = (HistoryDashboardViewSettings)dashboardViewConfiguration;

            var page = Dependency.Resolve<HistoryDashboardPage>();
            // Configure runs before the page is returned, so the settings are in place when the
            // page's Loaded handler loads data.
            page.Configure(configuration);
            return page;
        }

        public OperationResult ShowSettingsEditor(object dashboardViewConfiguration)
        {
            Jalbeno.Framework.Requires.NotNull(dashboardViewConfiguration, "dashboardViewConfiguration");
            var configuration = (HistoryDashboardViewSettings)dashboardViewConfiguration;

            // Passes the main window handle to the editor; a false result from the editor is
            // reported as canceled.
            var success = m_settingsDialog.Value.ShowEditor(configuration, m_mainWindow.Handle);
            return success ? OperationResult.Succeeded() : OperationResult.Canceled();
        }

        public object GetDefaultConfiguration()
        {
            // The collection initializer adds "all" to the existing ActivityTypes collection, and
            // every other setting keeps its default.
            return new HistoryDashboardViewSettings
            {
                ActivityTypes = { "all" }
            };
        }
    }
}
