/*
 * Drives the order module of the started program. Each test starts the program and puts its own
 * cost centre, budget, tax, currency, approval statuses, supplier and rights into the database
 * with InsertOrderData. Most tests then save orders through the order service with CreateOrder
 * before working menus, views, dialogs, converters, the export job or settings pages. Dialogs
 * opened by a click are handled by callbacks registered beforehand with WhenShown, and controls
 * are reached by name, partly through private fields. InsertOrderData must run after the start and
 * before CreateOrder, which relies on its keys 950001.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Jobs;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Plan;
using Jalbeno.Order;
using Jalbeno.Order.Export;
using Jalbeno.Tests.Start;
using Xunit;
using static Jalbeno.Tests.Start.ProgramWindow;

namespace Jalbeno.Tests.Order
{
    /// <summary>
    /// The order module (027, 028) in the started program, on rows the tests put into the database of
    /// db/create (keys from 950000 on): the login may order, approve and keep cash funds on cost centre 950001.
    /// </summary>
    [Collection(ProgramStart.Collection)]
    public class OrderTests
    {
        /// <summary>Cost centre, cost type, budget, taxes, currency, approval statuses, a supplier and the login's rights.</summary>
        internal static void InsertOrderData()
        {
            TsDBA db = ts_evt.aktConnection;
            // Orders of test cost centres are found by CostCenterId >= 950000. Their positions and
            // history go first; the orders themselves are removed by TestRows.Delete below.
            db.ExecuteNonQuery("DELETE FROM OrderPos WHERE OrderId IN (SELECT OrderId FROM Orders WHERE CostCenterId >= 950000)");
            db.ExecuteNonQuery("DELETE FROM OrderHistory WHERE OrderId IN (SELECT OrderId FROM Orders WHERE CostCenterId >= 950000)");
            // Cash fund positions go before their funds, which are deleted by cost centre below.
            db.ExecuteNonQuery("DELETE FROM CashFundPosition WHERE CashFundId IN (SELECT CashFundId FROM CashFund WHERE CostCenterId >= 950000)");
            // Each argument names a table and its key column for the range 950000-959999.
            TestRows.Delete(db, 950000, 959999, "Orders:CostCenterId", "CashFund:CostCenterId", "UserGruppe:GruppeID", "ModuleGroup:GruppeID", "CostCenterOwnerGroup:CostCenterId", "CostCenter:CostCenterId",
                                                "CostType:CostTypeId", "BudgetPeriod:BudgetPeriodId", "BudgetItem:BudgetItemId", "Budget:BudgetId", "Taxes:TaxId", "Currency:CurrencyId",
                                                "OrderApprovalStatus:OrderApprovalStatusId", "Personal:PersNr");
            db.ExecuteNonQuery("INSERT INTO ModuleGroup (GruppeID, Name, Modul, Publish, Aktiv) VALUES (950001, 'Einkauf', 0, FALSE, TRUE)");
            // Three rights of the login's own user name in group 950001, on areas 2701-2703, each
            // with write level 2. These are the rights the class summary relies on.
            db.ExecuteNonQuery("INSERT INTO UserGruppe (UserGruppeID, UserName, GruppeID, Berechtigungsbereich, Schreiben) VALUES (950001, @p0, 950001, 2701, 2), (950002, @p0, 950001, 2702, 2), (950003, @p0, 950001, 2703, 2)", db.UserName);
            db.ExecuteNonQuery("INSERT INTO CostCenter (CostCenterId, Number, Description) VALUES (950001, '4711', 'Werkstatt')");
            // The group owns cost centre 950001, which ties the login's rights to that cost
            // centre.
            db.ExecuteNonQuery("INSERT INTO CostCenterOwnerGroup (CostCenterId, GruppeID) VALUES (950001, 950001)");
            db.ExecuteNonQuery("INSERT INTO CostType (CostTypeId, Name, CostTypeCategory) VALUES (950001, 'Holz', 2)");
            // The period runs from a year ago to a year ahead of today, so the current day falls
            // inside it whenever the tests run.
            db.ExecuteNonQuery("INSERT INTO BudgetPeriod (BudgetPeriodId, Name, Start, Ende) VALUES (950001, 'Heute', @p0, @p1)", DateTime.Today.AddYears(-1), DateTime.Today.AddYears(1));
            db.ExecuteNonQuery("INSERT INTO BudgetItem (BudgetItemId, Number, Description, CostTypeId) VALUES (950001, '6000', 'Material', 950001)");
            // A budget of 1000 on the test cost centre, cost type and account. The travel expense
            // test reads back its Compta, B-4711.
            db.ExecuteNonQuery("INSERT INTO Budget (BudgetId, BudgetPeriodId, Compta, CostCenterId, CostTypeId, BudgetItemId, BudgetValue) VALUES (950001, 950001, 'B-4711', 950001, 950001, 950001, 1000)");
            db.ExecuteNonQuery("INSERT INTO Taxes (TaxId, Name, SalesTaxValue) VALUES (950001, '19 %', 19)");
            db.ExecuteNonQuery("INSERT INTO Currency (CurrencyId, CurrencyName, CurrencyUnit, DefaultCurrencyRate) VALUES (950001, 'EUR', 0, 1)");
            // Each Sort equals its key, so the draft status sorts before Exportiert. The export
            // plan test moves orders from the first status to the second.
            db.ExecuteNonQuery("INSERT INTO OrderApprovalStatus (OrderApprovalStatusId, Name, Sort) VALUES (950001, 'Entwurf', 950001), (950002, 'Exportiert', 950002)");
            // Supplier 950001 has no first name. The travel expense test reads back its Nachname,
            // Holz GmbH.
            db.ExecuteNonQuery("INSERT INTO Personal (PersNr, Vorname, Nachname, Suchname, ContactCategoryId) VALUES (950001, '', 'Holz GmbH', 'Holz GmbH', 2)");
            // Cleared so the cache is read again and holds the new cost centre, taxes and
            // statuses.
            ts_evt.BasicCache.Clear();
        }

        /// <summary>A saved material order of the supplier on the budget: 2 x 50 at 19 % tax and 1 x 30 without tax.</summary>
        internal static ts_DataOrder CreateOrder(string note)
        {
            IOrderService service = Dependency.Resolve<IOrderService>();
            // ReturnValue carries the new order of the material kind.
            ts_DataOrder order = service.GetNewOrder(OrderType.MaterialOrder).ReturnValue;
            order.Note = note;
            // Taken from the basic cache, which InsertOrderData cleared, so it holds cost centre
            // 950001.
            order.CostCenter = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).Single(c => c.CostCenterId == 950001);
            order.Budget = new ts_DataBudget_C(ts_evt.aktConnection, 950001).Single();
            order.Supplier = new Jalbeno.DataClasses.Personal.ts_DataPersonal_C(ts_evt.aktConnection, 950001).Single();
            ts_DataOrderPos wood = service.GetNewPos(order);
            wood.Description = "Sperrholz";
            // 2 x 50 at 19 % gives 100 net and 19 tax.
            wood.Quantity = 2;
            wood.NetPrice = 50;
            wood.Tax = ts_evt.BasicCache.GetData_C<ts_DataTaxes_C>(ts_BasicData.Taxes).Single(t => t.TaxId == 950001);
            order.OrderPositions.Add(wood);
            ts_DataOrderPos transport = service.GetNewPos(order);
            transport.Description = "Lieferung";
            // No quantity and no tax are set. The sums checked later (130 net, 19 tax) show this
            // position counts once at 30 and adds no tax.
            transport.NetPrice = 30;
            order.OrderPositions.Add(transport);
            string message;
            // A failed save fails the test with the service's message.
            Assert.True(service.SaveOrder(order, out message), message);
            return order;
        }

        [Fact]
        public void OrderWithPositionsIsSavedFoundBySearchAndSummedWithAndWithoutTax()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertOrderData();
                ts_DataOrder saved = CreateOrder("test order search");

                // The lower-case text must match the position Sperrholz, searching in positions
                // and only on the test cost centre. Single requires exactly one match.
                ts_DataOrder found = new ts_DataOrder_C(ts_evt.aktConnection, new OrderFilter { SearchText = "sperrholz", TextSearchInPositions = true, CostCenters = new[] { saved.CostCenter } }).Single();
                var converter = new OrderConverter(found);
                // Moves to the one order before any value is read.
                converter.MoveNext();
                string net, total, tax;
                converter.GetValue("OrderSums.TotalWithoutTaxes", out net);
                converter.GetValue("OrderSums.EndPrice", out total);
                converter.GetValue("OrderSums.TaxesValue", out tax);
                // Hands out the order number only when the found order is the one that was saved.
                Hand(found.OrderId == saved.OrderId ? found.OrderNumber : "other", string.Join("|", found.OrderPositions.Select(p => p.Description)), net, tax, total);
            });

            Assert.NotEqual("other", result[0]);
            Assert.Equal("Sperrholz|Lieferung", result[1]);
            // Net: 2 x 50 + 30 = 130. Formatting with 0.00 uses the current culture, as the
            // converter's values do.
            Assert.Equal((130.0).ToString("0.00"), result[2]);
            // Only the taxed position adds tax: the one without tax adds none.
            Assert.Equal((19.0).ToString("0.00"), result[3]);
            // Total: 130 + 19 = 149.
            Assert.Equal((149.0).ToString("0.00"), result[4]);
        }

        [Fact]
        public void OrderDocumentListsATaxLineForThePositionsWithoutTax()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                InsertOrderData();
                ts_DataOrder order = CreateOrder("test order tax lines");

                var document = new OrderDocumentConverter(new[] { order }, false);
                document.MoveNext();
                // The child converter steps through the order's tax lines, one per MoveNext.
                var taxes = document.GetChildConverter("Taxes");
                var lines = new List<string>();
                while (taxes.MoveNext())
                {
                    string name, sum;
                    taxes.GetValue("Tax.TaxName", out name);
                    taxes.GetValue("Tax.Sum", out sum);
                    lines.Add(name + "=" + sum);
                }
                Hand(string.Join("|", lines));
            });

            // The taxed line sums 100 net under 19 %, and the untaxed one sums 30 under an empty
            // name.
            Assert.Equal("19 %=" + (100.0).ToString("0.00") + "|=" + (30.0).ToString("0.00"), result[0]);
        }
    
        /// <summary>Chooses the cost centre, cost type, budget account and supplier of the test data and confirms; notes whether the budget could be chosen.</summary>
        internal static void FillBudgetDialog(Jalbeno.Order.Forms.OrderBudgetDialog dialog, List<string> results)
        {
            // An exception inside the dialog callback is recorded in the results and the dialog is
            // closed. The failure then shows up in the checked values instead of escaping the
            // callback.
            try
            {
                FillAndConfirm(dialog, results);
            }
            catch (Exception exception)
            {
                results.Add(exception.ToString());
                dialog.Close();
            }
        }

        private static void FillAndConfirm(Jalbeno.Order.Forms.OrderBudgetDialog dialog, List<string> results)
        {
            // Recorded before anything is chosen. The travel expense test expects False here.
            var budget = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboBudget");
            results.Add(budget.Enabled.ToString());
            foreach (string lookUp in new[] { "cboCostCenter", "cboCostType", "cboBudgetItem" })
            {
                var edit = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, lookUp);
                // Each lookup's list must hold exactly one entry, the test row, which is then
                // chosen. Otherwise Single throws and the catch above records it.
                edit.EditValue = ((System.Collections.IList)edit.Properties.DataSource).Cast<object>().Single();
            }
            Field<Jalbeno.Order.Forms.Editors.SupplierLookupEdit>(dialog, "supplierLookupEdit").Supplier = new Jalbeno.DataClasses.Personal.ts_DataPersonal_C(ts_evt.aktConnection, 950001).Single();
            // Recorded after choosing. The travel expense test expects the budget to be enabled
            // and set to B-4711.
            results.Add(budget.Enabled + " " + budget.EditValue);
            dialog.ValidateChildren();
            Field<Button>(dialog, "btnOK").PerformClick();
            // Closed here if OK left the dialog open, for instance when validation refused it.
            if (dialog.Visible)
                dialog.Close();
        }

        /// <summary>The order view's list after its search for the text (as the search box starts it after a pause).</summary>
        private static Jalbeno.Core.Forms.ctrlDataClassGrid SearchOrders(Form window, string text)
        {
            // The search criteria control inside the order management view of the window.
            var search = Find<Jalbeno.Order.Forms.OrderManagementSearchCriteria>(Find<Jalbeno.Order.Forms.OrderManagementView>(window));
            Field<TextBox>(search, "txtSearchText").Text = text;
            // Invokes the timer's private tick handler directly, which starts the search at once
            // instead of after the pause.
            search.GetType().GetMethod("searchTimer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(search, new object[] { null, EventArgs.Empty });
            // The list page's grid, bound to the search result.
            return Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(Find<Jalbeno.Order.Forms.OrderListPage>(window), "ctrlDataClassGrid1");
        }

        [Fact]
        public void OrderMenuEntriesShowCaptionsAndOpenTheirViewsAndDialogs()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                InsertOrderData();
                CreateOrder("test order menu");
                // A second order whose note differs in its last word. The search for test order
                // menu must list only the first.
                CreateOrder("test order other");
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    var management = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.management"];
                    var export = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.export"];
                    ToolStripItem orders = management.DropDownItems["mainmenu.management.ShowOrderManagementView"];
                    ToolStripItem cashFunds = management.DropDownItems["mainmenu.management.CashFundsManagementView"];
                    ToolStripItem orderExport = export.DropDownItems["mainmenu.export.showorderexportdialog"];
                    // The toolbar's split button for new orders. Its drop-down holds the travel
                    // expense entry.
                    var add = (ToolStripSplitButton)window.Controls.OfType<ToolStrip>().Single(t => t.Name == "maintoolbar").Items["maintoolbar.order.ShowOrderDatailView"];
                    ToolStripItem travel = add.DropDownItems["maintoolbar.order.ShowOrderDatailViewTravelExpense"];
                    // The captions of the entries, checked against the English texts in the
                    // assert.
                    results.Add(string.Join("|", management.Text, orders.Text, cashFunds.Text, orderExport.Text, add.Text, travel.Text));

                    // The order view searches as the text typed into its search box says (after a pause).
                    orders.PerformClick();
                    var grid = SearchOrders(window, "test order menu");
                    // Note and end price of each listed order. Only test order menu with 149 is
                    // expected.
                    results.Add(string.Join(",", ((System.Collections.IEnumerable)grid.DataSource).Cast<OrderModel>().Select(o => o.Note + " " + o.EndPrice)));
                    // The order's kind in the list and the kinds its "+" menu offers read as words.
                    var flex = Find<Jalbeno.Framework.Forms.FlexGridEx>(grid);
                    // The display text of the order type column in the last row, followed by the
                    // texts in the first header item's drop-down, which offers the kinds of new
                    // order.
                    results.Add(flex.GetDataDisplay(flex.Rows.Count - 1, flex.Cols["OrderType"].Index) + "|" + string.Join("|", ((ToolStripDropDownItem)grid.HeaderStrip.Items[0]).DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)));
                    // With the order's row chosen, the search run again keeps an order's row current, so Print is enabled.
                    flex.Select(flex.Rows.Count - 1, 1);
                    grid = SearchOrders(window, "test order menu");
                    // The current order's note and whether Print is enabled. The assert expects
                    // test order menu True.
                    results.Add((grid.Current as OrderModel)?.Note + " " + grid.HeaderStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Print").Enabled);
                    // Registered before the click. The handler records the export dialog and
                    // closes it.
                    WhenShown<Jalbeno.Order.Forms.Export.OrderExportDialog>(dialog => { results.Add("export dialog"); dialog.Close(); });
                    orderExport.PerformClick();

                    // Closing the budget dialog with its fields empty ends the new order (the empty editors pass validation).
                    WhenShown<Jalbeno.Order.Forms.OrderBudgetDialog>(dialog =>
                    {
                        dialog.Close();
                        results.Add("budget dialog closed " + !dialog.Visible);
                        // If closing left the dialog visible, Cancel is clicked instead.
                        if (dialog.Visible)
                            Field<Button>(dialog, "btnCancele").PerformClick();
                    });
                    add.PerformButtonClick();
                    // No order detail view may exist after the budget dialog was closed empty.
                    results.Add("no order view " + (Find<Jalbeno.Order.Forms.OrderDetailView>(window) == null));
                });
                Hand(results.ToArray());
            });

            Assert.Equal(new[] { "Management|Orders|Cash funds|Export orders...|New order|New travel expense", "test order menu 149", "Material order|Material order|Travel expense", "test order menu True", "export dialog", "budget dialog closed True", "no order view True" }, result);
        }
    
        [Fact]
        public void MaterialOrderScrollsToItsTotalColumnWithinThePositionsTabAtTheFirstSize()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                InsertOrderData();
                CreateOrder("test order columns");
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    var management = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.management"];
                    management.DropDownItems["mainmenu.management.ShowOrderManagementView"].PerformClick();
                    var list = SearchOrders(window, "test order columns");
                    // Clicks the open column for the single order found, which opens its detail
                    // view.
                    list.Columns.Single(c => c.Name == "#open#").PerformClick(((System.Collections.IEnumerable)list.DataSource).Cast<OrderModel>().Single());

                    // The page scrolls within the positions tab down to the grid's scroll bar, which scrolls the grid to its last column.
                    var detail = Find<Jalbeno.Order.Forms.OrderDetailView>(window);
                    var panel = Field<Panel>(detail, "panel1");
                    // Scrolls the panel to the bottom of its display area.
                    panel.AutoScrollPosition = new System.Drawing.Point(0, panel.DisplayRectangle.Height);
                    var grid = Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(Find<Jalbeno.Order.Forms.DetailPages.MaterialOrderPage>(detail), "fgPositions").Grid;
                    var bar = Find<HScrollBar>(grid);
                    // Maximum - LargeChange + 1 is the highest value a scroll bar reaches through
                    // the user, which shows the grid's last columns.
                    bar.Value = bar.Maximum - bar.LargeChange + 1;
                    // The Price column, whose header text the assert expects to read Total.
                    int total = grid.Cols["Price"].Index;
                    var tab = Field<TabPage>(detail, "tabPage1");
                    // Screen rectangle of the tab's client area. Both the scroll bar and the first
                    // data cell of the total column must lie inside it.
                    var shown = tab.RectangleToScreen(tab.ClientRectangle);
                    // The window size is part of the check, because the expected layout holds at
                    // 1024 x 720.
                    results.Add(window.Size + " " + grid.GetDataDisplay(0, total));
                    results.Add(shown.Contains(bar.RectangleToScreen(bar.ClientRectangle)) + " " + shown.Contains(grid.RectangleToScreen(grid.GetCellRect(grid.Rows.Fixed, total))));
                });
                Hand(results.ToArray());
            });

            Assert.Equal(new[] { "{Width=1024, Height=720} Total", "True True" }, result);
        }

        [Fact]
        public void CashFundIsCreatedAndItsOrderListAddsOrdersPaidFromIt()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                InsertOrderData();
                // The new fund gets the key 951234, a number with more than three digits.
                ts_evt.aktConnection.ExecuteScalar("SELECT setval(pg_get_serial_sequence('CashFund', 'cashfundid'), 951233)");
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    var management = (ToolStripMenuItem)window.MainMenuStrip.Items["mainmenu.management"];
                    management.DropDownItems["mainmenu.management.CashFundsManagementView"].PerformClick();
                    var funds = Find<Jalbeno.Order.Forms.CashFundsManagementView>(window);
                    WhenShown<Jalbeno.Order.Forms.CashFunds.AddCashFundDialog>(dialog =>
                    {
                        // The test cost centre from the basic cache, the one the login's group
                        // owns.
                        Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboCostCenter").EditValue = ts_evt.BasicCache.GetData_C<ts_DataCostCenter_C>(ts_BasicData.CostCenter).Single(c => c.CostCenterId == 950001);
                        // Formatted with N2 in the current culture, as a user would type the
                        // amount.
                        Field<TextBox>(dialog, "txtAmount").Text = (200m).ToString("N2");
                        Field<TextBox>(dialog, "txtReference").Text = "Kasse Werkstatt";
                        Field<Button>(dialog, "btnOK").PerformClick();
                        if (dialog.Visible)
                            dialog.Close();
                    });
                    // The first header item of the funds grid opens the add dialog handled above.
                    Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(funds, "dcgCashFunds").HeaderStrip.Items[0].PerformClick();

                    var details = Find<Jalbeno.Order.Forms.CashFundDetailsView>(window);
                    // The details view of the new fund. Its caption carries the number, and the
                    // positions sum to 200.00 from the deposit.
                    results.Add(details.Caption + " " + Field<Jalbeno.Order.Forms.CashFundTotals>(details, "cashFundTotals").Model.PositionSum);
                    var orderList = Find<Jalbeno.Order.Forms.OrderListPage>(details);
                    // The first header item of the fund's order list, a drop-down that must hold a
                    // single order kind.
                    var add = (ToolStripDropDownButton)Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(orderList, "ctrlDataClassGrid1").HeaderStrip.Items[0];
                    // Fills the new order's budget dialog; the values it records are dropped here.
                    WhenShown<Jalbeno.Order.Forms.OrderBudgetDialog>(dialog => FillBudgetDialog(dialog, new List<string>()));
                    add.DropDownItems.Cast<ToolStripItem>().Single().PerformClick();

                    var order = Find<Jalbeno.Order.Forms.OrderDetailView>(window);
                    // The new order must carry the fund's key and show the cash fund page.
                    results.Add(order == null ? "no order" : Field<Jalbeno.Order.OrderModel>(order, "m_order").Order.CashFundId + " " + (Find<Jalbeno.Order.Forms.DetailPages.CashFundOrderPage>(order) != null));
                });
                // Read from the database after the window is gone: number, cost centre number,
                // owner and positions. The deposit is expected as Einlage 200.00 with its
                // reference.
                ts_DataCashFund fund = new ts_DataCashFund_C(ts_evt.aktConnection, 951234).Single();
                results.Add(fund.CashFundNumber + " " + fund.CostCenter.Number + " " + fund.OwnerUser + " " + string.Join(",", fund.CashFundPositions.Select(p => p.CashFundPositionType + " " + p.PositionValue + " " + p.CashFundPositionReference)));
                Hand(results.ToArray());
            });

            Assert.Equal("Cash fund 951234 200.00", result[0]);
            Assert.Equal("951234 True", result[1]);
            Assert.Equal("951234 4711 jalbeno Einlage 200.00 Kasse Werkstatt", result[2]);
        }

        [Fact]
        public void TravelExpenseWithAPositionIsSavedAndShownAgainWithItsPositionType()
        {
            string[] result = Result(() =>
            {
                IShell shell = ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                InsertOrderData();
                var results = new List<string>();
                WithMainWindow(shell, window =>
                {
                    var add = (ToolStripSplitButton)window.Controls.OfType<ToolStrip>().Single(t => t.Name == "maintoolbar").Items["maintoolbar.order.ShowOrderDatailView"];
                    // The budget dialog of a new travel expense: choosing cost type and budget account enables the budget choice.
                    WhenShown<Jalbeno.Order.Forms.OrderBudgetDialog>(dialog => FillBudgetDialog(dialog, results));
                    // Opens the budget dialog handled above, and then the travel expense's detail
                    // view.
                    add.DropDownItems["maintoolbar.order.ShowOrderDatailViewTravelExpense"].PerformClick();
                    var detail = Find<Jalbeno.Order.Forms.OrderDetailView>(window);
                    results.Add(detail.Caption);
                    var positions = Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(Find<Jalbeno.Order.Forms.DetailPages.TravelExpensePage>(detail), "fgPositions");
                    // AddNew appends a position. Its model is the last one in the bound list and
                    // gets a net price of 80.
                    positions.AddNew();
                    ((List<TravelExpenseOrderPositionModel>)positions.DataSource).Last().NetPrice = 80;
                    // The kind is chosen by its word from the kinds the cell offers.
                    positions.Grid.StartEditing(positions.Grid.Row, 0);
                    // All kinds the cell offers, joined with bars. The assert only requires Return
                    // journey to appear between two others.
                    results.Add(string.Join("|", ((ComboBox)positions.Grid.Editor).Items.Cast<string>()));
                    positions.Grid.Editor.Text = "Return journey";
                    positions.Grid.FinishEditing(true);
                    // Taken before saving, because Save and close disposes the view.
                    ts_DataOrder order = Field<OrderModel>(detail, "m_order").Order;
                    Field<ToolStripButton>(detail, "btnSaveAndClose").PerformClick();

                    // The saved travel expense opens again with its position.
                    ts_DataOrder saved = new ts_DataOrder_C(ts_evt.aktConnection, order.OrderId).Single();
                    // Expected: TravelExpense, budget B-4711, supplier Holz GmbH, and a disposed
                    // view, showing that Save and close closed it.
                    results.Add(saved.OrderType + " " + saved.Budget.Compta + " " + saved.Supplier.Nachname + " " + detail.IsDisposed);
                    // Opens the saved order again through the command, with an order model built
                    // on the saved order.
                    Dependency.Resolve<Jalbeno.Core.Commands.ICommandService>().ExecuteCommand("jalbeno.order.ShowOrderDatailView",
                        new Dictionary<string, object> { { "order", new OrderModel(saved, Dependency.Resolve<IOrderService>()) } });
                    detail = Find<Jalbeno.Order.Forms.OrderDetailView>(window);
                    positions = Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(Find<Jalbeno.Order.Forms.DetailPages.TravelExpensePage>(detail), "fgPositions");
                    results.Add(string.Join(",", ((List<TravelExpenseOrderPositionModel>)positions.DataSource).Select(p => p.PositionType + " " + p.NetPrice)));
                    // The display text of the first position's kind cell: the word for the stored
                    // ReturnTravel.
                    results.Add(positions.Grid.GetDataDisplay(positions.Grid.Rows.Fixed, 0));
                });
                Hand(results.ToArray());
            });

            // The first three values: the budget disabled before choosing, then enabled with
            // B-4711, then the view's caption.
            Assert.Equal(new[] { "False", "True B-4711", "Order" }, result.Take(3));
            Assert.Contains("|Return journey|", result[3]);
            Assert.Equal(new[] { "TravelExpense B-4711 Holz GmbH True", "ReturnTravel 80", "Return journey" }, result.Skip(4));
        }

        /// <summary>The plan made in the export dialog's settings writes its columns to its file (named by a date placeholder) when the dialog runs it; the order export job then writes only the orders still in the plan's status.</summary>
        [Fact]
        public void ExportPlanMadeInTheDialogWritesItsColumnsToItsCsvFileAndTheJobTheOrdersLeft()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                InsertOrderData();
                TsDBA db = ts_evt.aktConnection;
                // Removes the plan named test dialog plan left by an earlier run: layout and
                // columns first, then its export plan link, then the plan.
                db.ExecuteNonQuery("DELETE FROM PlanLayout WHERE ColumnID IN (SELECT s.SpalteID FROM PlanSpalte s JOIN Plan p ON p.PlanID = s.PlanID WHERE p.Bezeichnung = 'test dialog plan')");
                db.ExecuteNonQuery("DELETE FROM PlanSpalte WHERE PlanID IN (SELECT PlanID FROM Plan WHERE Bezeichnung = 'test dialog plan')");
                db.ExecuteNonQuery("DELETE FROM OrderExportPlan WHERE PlanID IN (SELECT PlanID FROM Plan WHERE Bezeichnung = 'test dialog plan')");
                db.ExecuteNonQuery("DELETE FROM Plan WHERE Bezeichnung = 'test dialog plan'");
                string folder = Path.Combine(Path.GetTempPath(), "jalbeno-dialog-plan-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                // The file the export must write: the placeholder in the output path yields the
                // current year.
                string csv = Path.Combine(folder, "orders" + DateTime.Now.Year + ".csv");
                // The assert expects this order to be exported, so a new order starts in the
                // status the plan takes.
                ts_DataOrder order = CreateOrder("test dialog plan");
                var results = new List<string>();

                var dialog = Dependency.Resolve<Jalbeno.Order.Forms.Export.OrderExportDialog>();
                dialog.Show();
                var definitions = Field<DevExpress.XtraEditors.LookUpEdit>(dialog, "cboDefinitions");
                // NewEmpty starts an empty plan definition in the lookup.
                EditorButton(definitions, Jalbeno.Core.Forms.ButtonKind.NewEmpty);
                WhenShown<Jalbeno.Order.Forms.Export.OrderExportPlanSettingsDialog>(settings =>
                {
                    try
                    {
                        var tabs = Field<TabControl>(settings, "tcSettings");
                        results.Add(string.Join("|", tabs.TabPages.Cast<TabPage>().Select(t => t.Text)));
                        foreach (TabPage tab in tabs.TabPages)
                            tabs.SelectedTab = tab;
                        // Each tab holds one page control: general, file, orders and columns, in
                        // tab order.
                        Control general = tabs.TabPages[0].Controls[0], file = tabs.TabPages[1].Controls[0], orders = tabs.TabPages[2].Controls[0], columns = tabs.TabPages[3].Controls[0];
                        Field<TextBox>(general, "txtName").Text = "test dialog plan";
                        // The bracketed date placeholder stays in the path; the export replaces it
                        // with the year.
                        Field<TextBox>(file, "txtOutputPath").Text = Path.Combine(folder, "orders[DateTime.date§format_yyyy].csv");
                        Field<DevExpress.XtraEditors.LookUpEdit>(orders, "cboOrderStatus").EditValue = ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).Single(s => s.OrderApprovalStatusId == 950001);
                        // Orders are taken from the draft status 950001 and set to Exportiert
                        // 950002 once exported.
                        Field<DevExpress.XtraEditors.LookUpEdit>(orders, "cboNewOrderStatus").EditValue = ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).Single(s => s.OrderApprovalStatusId == 950002);
                        var fields = Field<Jalbeno.Framework.Forms.Controls.ctrlDoubleList>(columns, "ctrlColumns");
                        var source = Field<ListBox>(fields, "lstSource");
                        foreach (string field in new[] { "OrderNumber", "OrderSums.EndPrice" })
                        {
                            source.ClearSelected();
                            // Chooses the source entry whose wrapped field name matches, ignoring
                            // case, and adds it to the columns. The loop order, OrderNumber then
                            // OrderSums.EndPrice, sets the column order in the file.
                            source.SelectedItem = source.Items.Cast<object>().First(i => ((Jalbeno.Framework.Forms.ExtendedObject<string>)i).WrappedObject.Equals(field, StringComparison.OrdinalIgnoreCase));
                            Field<Button>(fields, "btnAdd").PerformClick();
                        }
                        Field<Button>(settings, "btnOK").PerformClick();
                    }
                    catch (Exception exception)
                    {
                        results.Add(exception.ToString());
                        settings.Close();
                    }
                });
                // Edit opens the settings dialog of the new definition, which is filled in by the
                // callback registered just before.
                EditorButton(definitions, Jalbeno.Core.Forms.ButtonKind.Edit);
                // An exception from starting the export is recorded by its message.
                try { Field<Button>(dialog, "btnStartExport").PerformClick(); } catch (Exception exception) { results.Add(exception.Message); }
                dialog.Close();
                results.Add(File.Exists(csv) ? File.ReadAllText(csv) : "no file");
                results.Add(order.OrderNumber);
                // The order's status after the export; Exportiert is expected.
                results.Add(new ts_DataOrder_C(db, order.OrderId).Single().OrderApprovalStatus.Name);

                // The job exports only the orders still in the status.
                ts_DataOrder second = CreateOrder("test export job");
                // Runs the jobs with the program's start arguments plus the order export switch
                // and the plan's name.
                Dependency.Resolve<IJobService>().RunJobs(ProgramStart.Arguments.Concat(new[] { "/orderexport", "test dialog plan" }).ToArray());
                // The file is read again. It must now hold only the second order, because the
                // first has left the plan's status.
                results.Add(File.ReadAllText(csv));
                results.Add(second.OrderNumber);
                Directory.Delete(folder, true);
                Hand(results.ToArray());
            });

            Assert.Equal("General|CSV file|Orders|Columns", result[0]);
            string total = (149.0).ToString("0.00");
            // A header line of the column names, then one semicolon-separated row, each ending in
            // CRLF.
            Assert.Equal("OrderNumber;OrderSums.EndPrice\r\n" + result[2] + ";" + total + "\r\n", result[1]);
            Assert.Equal("Exportiert", result[3]);
            Assert.Equal("OrderNumber;OrderSums.EndPrice\r\n" + result[5] + ";" + total + "\r\n", result[4]);
        }

        /// <summary>Clicks the lookup's editor button of the kind.</summary>
        private static void EditorButton(DevExpress.XtraEditors.LookUpEdit edit, Jalbeno.Core.Forms.ButtonKind kind)
        {
            // Clicks the single editor button whose Tag equals the kind.
            edit.PerformClick(edit.Properties.Buttons.Cast<DevExpress.XtraEditors.Controls.EditorButton>().Single(b => Equals(b.Tag, kind)));
        }

        [Fact]
        public void OrderAndCashFundValidationSettingsPagesSaveTheirSettings()
        {
            string[] result = Result(() =>
            {
                ProgramStart.Start(new RecordingMessageService());
                DesignUtilities.InDesignMode = false;
                var container = Dependency.Resolve<Unity.IUnityContainer>();
                var settings = Dependency.Resolve<Jalbeno.Core.Settings.ISettingsService>();
                // Both settings are first replaced by new defaults, so values from earlier runs do
                // not show up.
                settings.SetGlobalSetting(new Jalbeno.Order.Settings.OrderSettings());
                settings.SetGlobalSetting(new CashFundPositionValidationSettings());

                // Options pages are resolved from the container by their registered names.
                var orderPage = (Jalbeno.Core.Configuration.IOptionsPage)container.Resolve(typeof(Jalbeno.Core.Configuration.IOptionsPage), "OrderSettingsPage");
                orderPage.LoadSettings();
                var modes = (System.Collections.IList)Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(orderPage, "dcgTransportModes").DataSource;
                // Added straight to the grids' bound lists rather than through the grids.
                modes.Add(new Jalbeno.Order.Forms.Settings.TransportModeDataClass { TransportMode = "Bahn" });
                var addresses = (System.Collections.IList)Field<Jalbeno.Core.Forms.ctrlDataClassGrid>(orderPage, "dcgDeliveryAddresses").DataSource;
                addresses.Add(new Jalbeno.Order.Settings.DeliveryAddress { Name = "Lager", Address = "Hof 1" });
                orderPage.SaveSettings();

                var cashFundPage = (Jalbeno.Core.Configuration.IOptionsPage)container.Resolve(typeof(Jalbeno.Core.Configuration.IOptionsPage), "CashFundPositionValidationOptionPage");
                var control = (Control)cashFundPage.OptionsControl;
                var host = new Form();
                host.Controls.Add(control);
                // The control is shown on a form so it gets a handle and its bindings work.
                host.Show();
                cashFundPage.LoadSettings();
                Field<CheckBox>(control, "chkNotifyContractCreator").Checked = true;
                Field<TextBox>(control, "txtNotifyContractCreatorSubject").Text = "Kasse [x]";
                foreach (Control bound in new Control[] { Field<CheckBox>(control, "chkNotifyContractCreator"), Field<TextBox>(control, "txtNotifyContractCreatorSubject") })
                    foreach (Binding binding in bound.DataBindings)
                        binding.WriteValue();
                cashFundPage.SaveSettings();
                host.Close();

                // Read back through the settings service to check what the pages saved.
                var order = settings.GetGlobalSetting<Jalbeno.Order.Settings.OrderSettings>();
                var cashFund = settings.GetGlobalSetting<CashFundPositionValidationSettings>();
                Hand(string.Join(",", order.TransportModes), string.Join(",", order.DeliveryAddresses.Select(a => a.Name + ":" + a.Address)), cashFund.NotifyCreator + " " + cashFund.NotifyCreatorSubject);
            });

            Assert.Equal(new[] { "Bahn", "Lager:Hof 1", "True Kasse [x]" }, result);
        }
    }
}
