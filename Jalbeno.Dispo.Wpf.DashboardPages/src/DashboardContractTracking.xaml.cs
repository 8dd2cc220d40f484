/*
 * Dashboard page that lists the contract tracking items from the notify service, grouped by their
 * Section, and reloads them when loaded and on Refresh. A left double click hands the item's
 * command id to the command service.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Wpf.Dashboard;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    /// <summary>
    /// The contract tracking entries waiting for the user, by section; a double click runs the entry's
    /// command.
    /// </summary>
    public partial class DashboardContractTracking : IDashboardView
    {
        private readonly IContractTrackingNotifyService m_contractTrackingNotifyService;
        private readonly ICommandService m_commandService;

        public DashboardContractTracking(IContractTrackingNotifyService contractTrackingNotifyService, ICommandService commandService)
        {
            m_contractTrackingNotifyService = contractTrackingNotifyService;
            m_commandService = commandService;
            InitializeComponent();
        }

        /// <summary>
        /// The page offers no configuration, so handlers are neither kept nor raised.
        /// </summary>
        public event EditConfigurationRequestEventHandler EditConfigurationRequest
        {
            add { }
            remove { }
        }

        public void Refresh()
        {
            LoadData();
        }

        private void LoadData()
        {
            // Each load builds a fresh list, and a fresh list gets a fresh default view, so the
            // Section grouping is added once per view and never piles up.
            var view = CollectionViewSource.GetDefaultView(m_contractTrackingNotifyService.GetContractTrackingViewItems().ToList());
            view.GroupDescriptions.Add(new PropertyGroupDescription("Section"));
            listView.ItemsSource = view;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadData();
        }

        private void ListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }
            // The cast expects the handler to be attached to each ListViewItem, whose Content is
            // the bound item.
            var item = (IContractTrackingViewItem)((ListViewItem)sender).Content;
            m_commandService.Execute(item.CommandId, null);
        }
    }
}
