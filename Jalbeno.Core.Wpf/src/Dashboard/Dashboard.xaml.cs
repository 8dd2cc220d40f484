/*
 * Start page control that fills a stack panel with one view per dashboard provider that passes the
 * saved start page options. Services are resolved in the constructor and used when Loaded builds
 * the page. F5 refreshes every view in place, and accepting the options dialog clears and rebuilds
 * the panel. Each view's edit request opens its provider's settings editor and saves the result
 * through the view service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jalbeno.Core.Dashboard;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Settings;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.Core.Wpf.Dashboard;

namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>
    /// Interaction logic for Dashboard.xaml
    /// </summary>
    public partial class Dashboard : UserControl
    {
        private readonly ISettingsService m_settingsService;
        private readonly IDashboardViewService m_dashboardViewService;

        public Dashboard()
        {
            InitializeComponent();

            // In the designer the services stay null, and UserControl_Loaded returns early too, so
            // BuildStartpage never runs without them.
            if (DesignUtilities.InDesignMode) { return; }

            m_settingsService = Dependency.Resolve<ISettingsService>();
            m_dashboardViewService = Dependency.Resolve<IDashboardViewService>();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DesignUtilities.InDesignMode) { return; }

            BuildStartpage();
        }

        private void RefreshControls()
        {
            foreach (UIElement control in stackPanel.Children)
            {
                // Relies on every child having been added by BuildStartpage as an IDashboardView;
                // any other child would make this cast throw.
                IDashboardView dashboardView = (IDashboardView) control;
                dashboardView.Refresh();
            }
        }

        // do not name it 'PreviewKeyDown' - must be exactly the same  as the event and handler,
        // otherwise the handler is not invoked...
        private void UserControl_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
            {
                // refresh View
                RefreshControls();
                e.Handled = true;
            }
        }

        private void btnShowOptions_Click(object sender, RoutedEventArgs e)
        {
            IMainWindow mainWindow = Dependency.Resolve<IMainWindow>();
            using (StartPageOptionsDialog dialog = new StartPageOptionsDialog())
            {
                // The main window is cast to a WinForms Form to own the dialog, and the page is
                // rebuilt only when the user confirms with OK.
                if (dialog.ShowDialog((System.Windows.Forms.Form) mainWindow) == System.Windows.Forms.DialogResult.OK)
                {
                    RebuildStartPage();
                }
            }
        }

        private void RebuildStartPage()
        {
            // Clearing first keeps the rebuilt views from being appended after the old ones.
            stackPanel.Children.Clear();
            BuildStartpage();
        }

        private void BuildStartpage()
        {
            StartPageOptions startPageOptions = StartPageHelper.LoadStartPageOptions(m_settingsService);

            List<IDashboardViewProvider> typedViewProviders = Dependency.ResolveAll<IDashboardViewProvider>().ToList();
            // With no saved lists, only providers visible by default are shown.
            IEnumerable<IDashboardViewProvider> filteredViewProviders = typedViewProviders.Where(p => p.IsVisibleByDefault);

            if (startPageOptions.IdsOfVisibleStartPageViews != null)
            {
                HashSet<string> visibleIdsSet = startPageOptions.IdsOfVisibleStartPageViews.ToHashSet();
                // A saved visible list replaces the default set rather than narrowing it, so a
                // provider not visible by default still shows when listed. Example: A is visible
                // by default, B is not; a visible list of ["B"] yields only B.
                filteredViewProviders = typedViewProviders.Where(p => visibleIdsSet.Contains(p.Id));
            }

            if (startPageOptions.IdsOfHiddenStartPageViews != null)
            {
                HashSet<string> hiddenIdsSet = startPageOptions.IdsOfHiddenStartPageViews.ToHashSet();
                // The hidden list is applied after the visible list, so an id in both lists is
                // hidden.
                filteredViewProviders = filteredViewProviders.Where(p => !hiddenIdsSet.Contains(p.Id));
            }

            // Non-displayable providers are dropped last, whatever the lists say, and the rest are
            // shown in ascending OrderIndex.
            filteredViewProviders = filteredViewProviders
                .Where(p => p.IsViewDisplayable)
                .OrderBy(p => p.OrderIndex);

            foreach (IDashboardViewProvider viewProvider in filteredViewProviders)
            {
                object viewConfiguration = m_dashboardViewService.LoadConfiguration(viewProvider);
                IDashboardView view = viewProvider.CreateDashboardView(viewConfiguration);
                // The handler captures this local, so each view's request goes to the provider
                // that created it.
                IDashboardViewProvider viewProvider1 = viewProvider;
                view.EditConfigurationRequest += (sender, args) =>
                {
                    OperationResult editResult = viewProvider1.ShowSettingsEditor(args.Configuration);
                    if (editResult.Success)
                    {
                        // Saves the same configuration object that was handed to the editor, and
                        // only when the editor reports success.
                        m_dashboardViewService.SaveConfiguration(viewProvider1, args.Configuration);
                    }
                };
                UserControl asUserControl = (UserControl) view;
                // Views stretch to the panel's width and keep their own height at the top of their
                // slot.
                asUserControl.HorizontalAlignment = HorizontalAlignment.Stretch;
                asUserControl.VerticalAlignment = VerticalAlignment.Top;
                stackPanel.Children.Add(asUserControl);
            }
        }
    }
}
