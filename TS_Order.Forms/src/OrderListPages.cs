/*
 * Hosts one tab per resolved order list control, turns raw orders into models and fills the tabs
 * lazily. LoadData wraps each order, gives each budget model the orders sharing its budget, clears
 * every tab, then fills only the selected one. The other tabs are filled the first time they are
 * shown after that. Without a resolved order service, LoadData does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Order.Forms {
    public class OrderListPages : UserControl {
        private readonly IOrderService m_orderService;
        Dictionary<TabPage, IOrderListControl> m_pages;
        /// <summary>
        /// True means the tab must reload the current orders the next time it is selected.
        /// </summary>
        Dictionary<TabPage, bool> m_pageRefreshrequired;
        IList<OrderModel> m_orders;
        CashFundModel m_cashFundModel;
        private IContainer components;
        private TabControl tcViews;

        public OrderListPages() {
            InitializeComponent();
            // Dependency resolution is skipped in the designer, so the tab dictionaries stay null
            // there.
            if (DesignUtilities.InDesignMode) {
                return;
            }

            Dependency.TryResolve(out m_orderService);

            InitializeViews();
        }

        void InitializeViews() {
            var orderLists = Dependency.ResolveAll<IOrderListControl>();

            m_pages = new Dictionary<TabPage, IOrderListControl>();
            m_pageRefreshrequired = new Dictionary<TabPage, bool>();

            foreach (var gridView in orderLists) {
                var newTabPage = new TabPage(gridView.Caption);
                // Widget must be a Control, or this cast throws.
                var control = (Control) gridView.Widget;
                newTabPage.Controls.Add(control);
                control.Dock = DockStyle.Fill;
                tcViews.TabPages.Add(newTabPage);
                m_pages.Add(newTabPage, gridView);
                m_pageRefreshrequired.Add(newTabPage, true);
            }
        }

        public void LoadData([NotNull] IList<ts_DataOrder> orderList, [CanBeNull] CashFundModel cashFundModel = null) {
            if (m_orderService == null) {
                return;
            }

            m_orders = orderList.Select(n => new OrderModel(n, m_orderService)).ToList();

            // Orders without a budget are left out. For example, orders A and B under budget X
            // give X → [A, B].
            var ordersForBudget = orderList.Where(n => n.Budget != null)
                .GroupBy(o => o.Budget)
                .ToDictionary(o => o.Key, o => o.ToList());

            // A model gets the list only when its budget model's Budget matches a grouping key.
            m_orders.ForEach(o => {
                if (o.BudgetModel != null &&
                    ordersForBudget.TryGetValue(o.BudgetModel.Budget, out List<ts_DataOrder> orderlist)) {
                    o.BudgetModel.OrderList = orderlist;
                }
            });
            m_cashFundModel = cashFundModel;

            // With no tabs there is no selected tab to index below.
            if (m_pages.Count == 0) {
                return;
            }

            foreach (var page in m_pages) {
                m_pageRefreshrequired[page.Key] = true;
                // Passing null clears each page so stale rows are not shown before it reloads.
                page.Value.LoadData(null, cashFundModel);
            }

            // Other tabs wait for tcViews_SelectedIndexChanged to load them.
            m_pageRefreshrequired[tcViews.SelectedTab] = false;
            m_pages[tcViews.SelectedTab].LoadData(m_orders, cashFundModel);
        }

        private void tcViews_SelectedIndexChanged(object sender, EventArgs e) {
            // A tab already loaded since the last LoadData is not reloaded.
            if (m_pageRefreshrequired[tcViews.SelectedTab]) {
                m_pageRefreshrequired[tcViews.SelectedTab] = false;
                m_pages[tcViews.SelectedTab].LoadData(m_orders, m_cashFundModel);
            }
        }

        public void SaveSettings() {
            foreach (var gridView in m_pages.Values) {
                gridView.SaveSettings();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            tcViews = new TabControl();
            SuspendLayout();
            tcViews.Dock = DockStyle.Fill;
            tcViews.Location = new System.Drawing.Point(0, 0);
            tcViews.Name = "tcViews";
            tcViews.SelectedIndex = 0;
            tcViews.Size = new System.Drawing.Size(766, 429);
            tcViews.TabIndex = 3;
            tcViews.SelectedIndexChanged += tcViews_SelectedIndexChanged;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tcViews);
            Name = "OrderListPages";
            Size = new System.Drawing.Size(766, 429);
            ResumeLayout(false);
        }
    }
}
