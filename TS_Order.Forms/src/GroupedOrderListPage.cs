/*
 * Shows order positions in a grouped grid, with one expandable node row per order placed above
 * that order's positions. LoadData flattens the orders into position wrappers with
 * GetCashCommandData and binds them to the grid. AddNodes then inserts the group rows, so the grid
 * must be bound before nodes are added. Node rows carry their OrderModel in UserData: the
 * owner-draw handler reads it to print the order summary, and the click handler reads it to run
 * the detail-view command.
 */
namespace Jalbeno.Order.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using Core.InversionOfControl;
    using Core.Commands;
    using DataClasses;
    using Core;
    using Framework.Extensions;
    using Framework.Forms;
    using Properties;

    public partial class GroupedOrderListPage : UserControl, IOrderListControl
    {
        #region Fields

        /// <summary>
        /// Resolved on first use, so the command service is only looked up when a detail view is
        /// opened.
        /// </summary>
        private readonly Lazy<ICommandService> m_commandService
            = new Lazy<ICommandService>(() => Dependency.Resolve<ICommandService>(null));
        private readonly IOrderService m_orderService;
        private CashFundModel m_cashfund;

        #endregion


        #region ctor

        public GroupedOrderListPage(IOrderService orderService)
        {
            m_orderService = orderService;
            InitializeComponent();

            // In the designer the grid keeps its designer setup; columns, tree and styles are only
            // built at run time.
            if (DesignUtilities.InDesignMode)
                return;

            InitializeGrid();
        }


        private void InitializeGrid()
        {
            // With automatic columns off, only the eight columns defined below are shown, each
            // selected by its Name.
            grid.AutoGenerateColumns = false;
            grid.AllowEditing = true;
            grid.Rows.Count = 1;
            grid.Rows.Fixed = 1;
            grid.Cols.Count = 8;
            grid.Cols.Fixed = 0;
            grid.AllowEditing = false;

            //Columns
            //Positionsnummer
            Column col = grid.Cols[0];
            col.Caption = Resources.MaterialOrderPage_Column_Position_Caption;
            col.Name = "Sort";
            col.DataType = typeof(int);

            //Anzahl
            col = grid.Cols[1];
            col.Caption = Resources.MaterialOrderPage_Column_Quantity_Caption;
            col.Name = "Quantity";
            col.DataType = typeof(Int32);

            //Referenznummer
            col = grid.Cols[2];
            col.Caption = Resources.MaterialOrderPage_Column_ReferenceNo_Caption;
            col.Name = "ReferenceNo";
            col.DataType = typeof(string);

            //Beschreibung
            col = grid.Cols[3];
            col.Caption = Resources.MaterialOrderPage_Column_Description_Caption;
            col.Name = "Description";
            col.DataType = typeof(int);

            //Rabatt%
            col = grid.Cols[4];
            col.Caption = Resources.MaterialOrderPage_Column_DiscountPercent_Caption;
            col.Name = "DiscountPercent";
            col.DataType = typeof(double);

            //Preis
            col = grid.Cols[5];
            col.Caption = Resources.MaterialOrderPage_Column_Price_Caption;
            col.Name = "NetPrice";
            col.Format = "N2";
            col.DataType = typeof(double);

            //Steuer
            col = grid.Cols[6];
            col.Caption = Resources.MaterialOrderPage_Column_SaleTax_Caption;
            col.Name = "Tax";
            col.DataType = typeof(ts_DataTaxes);

            //Summe
            col = grid.Cols[7];
            col.Caption = Resources.MaterialOrderPage_Column_Sum_Caption;
            col.Name = "EndPrice";
            col.Format = "N2";

            // Column 0 draws the tree lines and expand symbols; merging by nodes lets a group
            // row's cells join into one.
            grid.Tree.Column = 0;
            grid.Tree.Style = TreeStyleFlags.Symbols | TreeStyleFlags.Lines | TreeStyleFlags.Leaf;
            grid.AllowMerging = AllowMergingEnum.Nodes;

            grid.SetJalbenoStyle();

            //Links: underline + blue
            var linkstyle = grid.Styles.Add("link", grid.Styles.Frozen);
            linkstyle.Font = new Font(linkstyle.Font, FontStyle.Underline);
            linkstyle.ForeColor = Color.Blue;
        }

        #endregion


        #region IOrderListControl Members

        public string Caption { get { return Resources.GroupedOrderListPage_Caption; } }
        public int OderIndex { get { return 1; } }

        public object Widget { get { return this; } }

        #endregion

        private void AddNodes()
        {
            OrderModel lastOrder = null;
            // Rows.Count grows with every insert, so the loop reaches every data row. Inserting at
            // i pushes the current position to i+1, which the next step visits and skips because
            // its order matches lastOrder. Example: positions A1, A2, B1 in rows 1 to 3 become
            // node A, A1, A2, node B, B1 in rows 1 to 5. Positions must be grouped by order, as
            // GetCashCommandData produces them, or an order gets several nodes.
            for (int i = grid.Rows.Fixed; i < grid.Rows.Count; i++)
            {
                Row row = grid.Rows[i];
                var pos = (OrderPositionModel)row.DataSource;
                var order = pos.Order;
                if (!Equals(lastOrder, order))
                {
                    lastOrder = order;
                    var node = grid.Rows.InsertNode(i, 0);
                    node.Row.UserData = lastOrder;
                    grid.SetCellStyle(i, 0, "link");
                }
            }
        }

        private string GetOrderInfo(OrderModel order)
        {
            // The summary is the order's text with its end price, formatted to two decimals, added
            // by AddWithBrackets.
            return order.ToString().AddWithBrackets(order.EndPrice.ToString("N2"));
        }

        private void ShowDetails(OrderModel om)
        {
            m_commandService.Value.ExecuteCommand("jalbeno.order.ShowOrderDatailView", new Dictionary<string, object> { { "order", om } });
        }

        #region IOrderListControl Members

        public void LoadData(IEnumerable<OrderModel> orders, CashFundModel cashFund = null)
        {
            m_cashfund = cashFund;
            using (new WaitCursor())
            {
                // The grid is bound straight to the new list below, replacing the designer binding
                // to bs; nodes are inserted after binding, and columns are sized last so they fit
                // the group rows too.
                bs.DataSource = null;
                IList<OrderPositionModel> commandList = GetCashCommandData(orders, m_orderService);

                grid.DataSource = commandList;
                AddNodes();
                grid.AutoSizeCols();
            }
        }

        public void SaveSettings()
        {
        }

        #endregion


        #region Cash

        private static IList<OrderPositionModel> GetCashCommandData(IEnumerable<OrderModel> orders, IOrderService orderService)
        {
            // A null sequence yields an empty list, so the grid is cleared instead of failing.
            if (orders == null)
                return new List<OrderPositionModel>(0);
            IList<OrderPositionModel> list = new List<OrderPositionModel>();
            foreach (var order in orders)
            {
                // Positions are appended order by order, keeping each order's positions
                // contiguous, which AddNodes relies on.
                list.AddRange(order.OrderPositions.Select(n => new OrderPositionModel(n, order, orderService)));
            }
            return list;
        }

        private void grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            int row = e.Row;
            var rw = grid.Rows[row];
            // Only group rows are redrawn; for them every cell's text becomes the order summary,
            // whatever column is painted.
            if (!(rw.UserData is OrderModel))
                return;
            OrderModel order = (OrderModel)rw.UserData;
            var text = GetOrderInfo(order);
            e.Text = text;
        }

        private void grid_Click(object sender, EventArgs e)
        {
            int row = grid.MouseRow;
            int col = grid.MouseCol;
            // Clicks outside the cells, on the first column or on the header row are ignored; only
            // group rows open the detail view.
            if (col <= 0)
                return;
            if (row < grid.Rows.Fixed)
                return;

            var rw = grid.Rows[row];

            if (!rw.IsNode)
                return;

            ShowDetails((OrderModel)rw.UserData);
        }

        #endregion
    }
}
