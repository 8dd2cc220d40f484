/*
 * Shows orders matching the search control's filter. On construction and on each StartSearch event
 * it builds an order query from the current filter, preloads positions, budgets and suppliers, and
 * passes it to the list. On closing, both child controls save their settings and the status text
 * is cleared.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core.Events;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Order.Forms {
    public partial class OrderManagementView : ViewBase {
        #region Constructor and Destructor

        public OrderManagementView() {
            InitializeComponent();
            ViewClosing += OnViewClosing;
            // Runs after InitializeComponent because the first load reads the search control's
            // filter and fills the list control.
            LoadData();
        }

        private void OnViewClosing(object sender, CancelEventArgs cancelEventArgs) {
            orderManagementSearchCriteria1.SaveSettings();
            orderListView1.SaveSettings();
            EventHelper.PublishNotifyStatusTextChange(string.Empty);
        }

        #endregion

        #region Private methods

        private void LoadData() {
            var searchOrders = new ts_DataOrder_C(ts_evt.aktConnection, orderManagementSearchCriteria1.Filter);
            searchOrders.PreLoadPositions();
            searchOrders.PreLoadBudgets();
            searchOrders.PreLoadSupplier();

            orderListView1.LoadData(searchOrders, null);
        }

        private void orderManagementSearchCriteria1_StartSearch(object sender, EventArgs e) {
            LoadData();
        }

        #endregion
    }
}
