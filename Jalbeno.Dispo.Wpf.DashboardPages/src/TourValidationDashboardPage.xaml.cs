/*
 * Lists tours whose status the current user may edit. LoadData asks the validation service which
 * tour statuses each group may edit, loads tours filtered by that map, and binds the list to their
 * default collection view. LoadData runs when the control loads and on Refresh. A left
 * double-click shows a tour's details, and a button in a row moves that row's tour to its next
 * status, both through the TourManager.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.Core.Wpf.Dashboard;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Tours;
using Jalbeno.Dispo.Tours;

namespace Jalbeno.Dispo.Wpf.DashboardPages
{
    /// <summary>
    /// Interaction logic for TourValidationDashboardPage.xaml
    /// </summary>
    public partial class TourValidationDashboardPage : IDashboardView
    {
        private readonly IValidationService m_validationService;
        private readonly TourManager m_tourManager;

        public TourValidationDashboardPage(IValidationService validationService)
        {
            this.m_validationService = validationService;
            // The TourManager is taken from the container here, while the validation service comes
            // in through the constructor.
            m_tourManager = Dependency.Resolve<TourManager>();
            this.InitializeComponent();
        }

        public event EditConfigurationRequestEventHandler EditConfigurationRequest
        {
            add { }
            // The empty accessors ignore subscribers, so the event never fires.
            remove { }
        }

        public void Refresh()
        {
            LoadData();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            // Each key is a group, and its value lists the tour statuses that group may edit. The
            // provider's IsViewDisplayable uses the same call.
            Dictionary<ts_DataGroup, List<ts_DataTourStatus>> ownerStatus = m_validationService.GetTourStatusToEdit();

            var tours = new ts_DataTour_C(ts_evt.aktConnection, new TourFilter() { OwnerStatus = ownerStatus });
            ICollectionView cv = CollectionViewSource.GetDefaultView(tours);
            this.listView.ItemsSource = cv;
        }

        private void ListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }
            // The handler must be attached to each ListViewItem, because sender is cast to it.
            var item = (ListViewItem) sender;
            var tour = (ts_DataTour) item.Content;
            // Items whose content is null are skipped.
            if (tour == null)
            {
                return;
            }

            m_tourManager.ShowTourDetails(tour);
        }

        private void CellClick(object sender, RoutedEventArgs e)
        {
            var btn = (Button) sender;

            // The button's Tag must hold the row's ts_DataTour, or the cast fails.
            var tour = (ts_DataTour) btn.Tag;

            m_tourManager.SetNextStatus(tour);
        }
    }
}
