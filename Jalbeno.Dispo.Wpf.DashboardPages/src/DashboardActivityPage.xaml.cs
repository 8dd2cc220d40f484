/*
 * Shows activities from today through the next two days in a list grouped by day. LoadData builds
 * a date and owner-group filter, loads the matching collection, and binds a default collection
 * view grouped on Datum through DateTimeToDayGroupConverter. LoadData runs when the control loads,
 * on Refresh, and after a details dialog reports success. A left double-click on a row or the
 * details menu item opens the selected activity through the activity view service.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses.Dispo;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Dispo.Wpf.Converter;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    /// <summary>
    /// Interaction logic for DashboardActivityPage.xaml
    /// </summary>
    public partial class DashboardActivityPage : IDashboardView
    {
        private readonly IActivityViewService m_activityViewService;
        private readonly ISecurityService m_securityService;

        public DashboardActivityPage(IActivityViewService activityViewService, ISecurityService securityService)
        {
            this.m_activityViewService = activityViewService;
            m_securityService = securityService;

            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            // Only the Gruppe of each owner user group in the order permission area reaches the
            // filter.
            var ownerGroups = m_securityService.GetOwnerGroups(ts_DataUserGruppe.ts_Berechtigungsbereich.Aufträge).Select(ug => ug.Gruppe);

            // The range starts at today and ends two days later, matching the converter's labels
            // for today, tomorrow and the day after. Other dates get no label.
            var filter = new ActivityFilter(DateTime.Today, DateTime.Today.AddDays(2))
                                {
                                    OwnerGroups = ownerGroups                                   
                                };

            var ac = new ts_DataAuff_C(ts_evt.aktConnection,filter);
            ac.LoadStuecke(true);

            // Each LoadData creates a new collection, so GetDefaultView returns a new view. The
            // group description is therefore added once per view and not stacked on repeated
            // refreshes.
            var cv = CollectionViewSource.GetDefaultView(ac);
            cv.GroupDescriptions.Add(new PropertyGroupDescription("Datum",
                                                                  new DateTimeToDayGroupConverter()));
            this.listView1.ItemsSource = cv;
        }

        public event EditConfigurationRequestEventHandler EditConfigurationRequest
        {
            // The empty accessors drop every subscriber, so this event is never raised; the page
            // has no configuration to edit.
            add { }
            remove { }
        }

        public void Refresh()
        {
            LoadData();
        }

        private void ShowDetailsMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            var selected = (ts_DataAuff)this.listView1.SelectedItem;
            ShowDetails(selected);
        }

        private void ShowDetails(ts_DataAuff activity)
        {
            var result = m_activityViewService.ShowActivityDetails(activity);

            // The list reloads only on success; otherwise the list stays as it was.
            if (result.Success)
            {
                Refresh();
            }
        }

        private void ListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }
            // The handler must be attached to each ListViewItem, for example through an item
            // style, because sender is cast to ListViewItem.
            var item = (ListViewItem) sender;
            var auff = (ts_DataAuff) item.Content;

            ShowDetails(auff);
        }
    }
}
