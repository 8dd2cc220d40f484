/*
 * Shows a list of orders in a data grid, with toolbar actions to add, copy, cancel, complement,
 * correct, delete and print orders. The constructor builds the columns, print options and status
 * display, then applies the user's saved column layout. LoadData then supplies the orders and an
 * optional cash fund. It sets which actions are enabled from the user's group rights and the
 * fund's remaining amount, binds the orders to the grid and regroups the rows with bold sum
 * subtotals. Each action works on the grid's current or selected OrderModel rows through the
 * order, validation and message services, and opening an order runs a detail-view command.
 * SaveSettings writes the column layout back under the same settings key read at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Grid;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Services;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Order.Forms
{
    public class OrderListPage : UserControl, IOrderListControl
    {
        public OrderListPage()
        {
            InitializeComponent();

            // In the designer, setup stops here, so no services are resolved and no saved settings
            // are read.
            if (DesignUtilities.InDesignMode)
            {
                return;
            }

            ctrlDataClassGrid1.IsMenuVisible = true;
            ctrlDataClassGrid1.ShowPrintButton = true;

            ctrlDataClassGrid1.PrintOptions = new GridPrintOptions
                                                  {
                                                      DefaultOutputFunction = OutputFunction.Preview,
                                                      DialogCaption = Properties.Resources.OrderListPage_Print_Caption
                                                  };
            ctrlDataClassGrid1.Grid.HighLight = HighLightEnum.Always;


            // Index 3 refers to the header strip as it is at construction. The add, copy, cancel
            // and complement items are inserted at the front later by CreateAddToolStripMenu,
            // which shifts this item to the right.
            var printListButton = ctrlDataClassGrid1.HeaderStrip.Items[3];
            printListButton.Text = Properties.Resources.OrderListPage_PrintListButton_Text;
            printListButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            ctrlDataClassGrid1.AddDefaultHeaderContextMenu();
            // The tools receive GetOrdersFunc as a delegate rather than a list, so each print or
            // status action reads the grid selection at the moment it runs. The services are
            // passed as Lazy wrappers and are not resolved yet.
            m_toolStripTools = new OrderToolStripTools(m_orderService,
                                                                      m_messageService,
                                                                      m_validationService,
                                                                      GetOrdersFunc);

            m_toolStripTools.CreatePrintButtons(ctrlDataClassGrid1.HeaderStrip);
            m_toolStripTools.CreateStatus(ctrlDataClassGrid1.HeaderStrip);
            ctrlDataClassGrid1.AllowFiltering = true;
            ctrlDataClassGrid1.EnableCursor = true;

            // The link column is not bound to a property; clicking a cell passes that row's object
            // to OpenDetailsDirect, which opens the order's detail view.
            ctrlDataClassGrid1.Columns.Add(new LinkGridColumn("#open#", string.Empty, typeof(string), 50,
                                                              OpenDetailsDirect,
                                                              Properties.Resources.OrderListPage_Open_Column_Caption));
            ctrlDataClassGrid1.Columns.Add(new GridColumn("OrderNumber",
                                                          Properties.Resources.OrderListPage_OrderNumber_Column_Caption,
                                                          typeof(string), 70) { AllowEditing = false });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("OrderId",
                                                          Properties.Resources.OrderListPage_OrderId_Caption,
                                                          typeof(int), 70)
                                               {
                                                   AllowEditing = false,
                                                   TextAlign = TextAlignEnum.RightCenter
                                               });
            ctrlDataClassGrid1.Columns.Add(new EnumGridColumn<OrderType>
                                               ("OrderType", Properties.Resources.OrderListPage_OrderType_Caption, 70)
                                               {
                                                   AllowEditing = false
                                               });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("OrderDate", Properties.Resources.OrderListPage_OrderDater_Column_Caption,
                                                          typeof(DateTime), 70)
                                               {
                                                   Format = "d",
                                                   AllowEditing = false
                                               });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("Supplier", Properties.Resources.OrderListPage_OrderSupplier_Column_Caption,
                                                          typeof(ts_DataPersonal), 70) { AllowEditing = false });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("OrderApprovalStatus",
                                                          Properties.Resources.OrderListPage_OrderApprovalStatus_Column_Caption,
                                                          typeof(ts_DataOrderApprovalStatus), 60)
                                               {
                                                   AllowEditing = false
                                               });
            ctrlDataClassGrid1.Columns.Add(new EnumGridColumn<DeliveryStatus>("DeliveryStatus",
                                                                              Properties.Resources.OrderListPage_OrderStatus_Column_Caption,
                                                                              60)
                                               {
                                                   AllowEditing = false
                                               });
            ctrlDataClassGrid1.Columns.Add(new EnumGridColumn<PaymentStatus>("PaymentStatus",
                                                                             Properties.Resources.OrderListPage_PaymentStatus_Column_Caption,
                                                                             60)
                                               {
                                                   AllowEditing = false
                                               });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("NetPrice",
                                                          Properties.Resources.OrderListPage_NetPrice_Column_Caption,
                                                          typeof(double), 60)
                                               {
                                                   AllowEditing = false,
                                                   Format = "N2",
                                                   TextAlign = TextAlignEnum.RightCenter
                                               });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("EndPriceWithCurrency",
                                                          Properties.Resources.OrderListPage_Price_Column_Caption,
                                                          typeof(string), 90)
                                               {
                                                   AllowEditing = false,
                                                   TextAlign = TextAlignEnum.RightCenter
                                               });
            

            // The caption resource is a format string, and the currency sign is inserted into it.
            // This column's name is also looked up by ApplyGrouping to choose the column that is
            // summed in the subtotal rows.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("EndPriceInLocalCurrency",
                                                          string.Format(
                                                              Properties.Resources.OrderListPage_EndPriceInLocalCurrency_Caption,
                                                              "€"),
                                                          typeof(double), 90)
                                               {
                                                   AllowEditing = false,
                                                   Format = "N2",
                                                   TextAlign = TextAlignEnum.RightCenter
                                               });

            ctrlDataClassGrid1.Columns.Add(new GridColumn("CostCenter",
                                                          Properties.Resources.OrderListPage_CostCenter_Column_Caption,
                                                          typeof(ts_DataCostCenter),
                                                          70) { AllowEditing = false });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("CostUnit",
                                                          Properties.Resources.OrderListPage_CostUnit_Column_Caption,
                                                          typeof(ts_DataCostUnit), 70) { AllowEditing = false });

            ctrlDataClassGrid1.Columns.Add(new GridColumn("BudgetModel",
                                                          Properties.Resources.OrderListPage_Budget_Column_Caption,
                                                          typeof (ts_DataBudget), 150)
                                               {
                                                   AllowEditing = false
                                               });

            ctrlDataClassGrid1.Columns.Add(new GridColumn("Note",
                                                          Properties.Resources.OrderListPage_Note_Column_Caption,
                                                          typeof(string), 150) { AllowEditing = false });
            ctrlDataClassGrid1.Columns.Add(new GridColumn("IsCanceled",
                                                          Properties.Resources.OrderListPage_Canceled_Caption,
                                                          typeof(bool), 30) { AllowEditing = false });

            ctrlDataClassGrid1.Columns.Add(new GridColumn("Creator",
                                                          Properties.Resources.OrderListPage_Creator_Caption,
                                                          typeof(string), 150) { AllowEditing = false });

            // The column is hidden by default, but the saved column settings applied below can
            // still change its visibility, width or position.
            ctrlDataClassGrid1.Columns.Add(new GridColumn("AccountancyPrintCount",
                                                          Properties.Resources.OrderListPage_AccountancyPrintCount_Caption,
                                                          typeof(int), 30)
                                               {
                                                   AllowEditing = false,
                                                   Visible = false
                                               });

            // Saved settings are applied only after every column exists, so the user's stored
            // layout overrides the defaults set above.
            var columns = m_settingsService.Value.GetUserSetting<List<FlexGridColumnSettings>>(OrderListColumnsSettingsInfo, false);


            ctrlDataClassGrid1.ApplyColumnSettings(columns);
            ctrlDataClassGrid1.AddDefaultHeaderContextMenu();
            // After each filter change, the status text is refreshed so the displayed count
            // matches the rows that are still visible.
            ctrlDataClassGrid1.AfterFilter += ctrlDataClassGrid1_AfterFilter;

            

            // The grid's own new button is hidden because adding goes through the typed add
            // dropdown built in CreateAddToolStripMenu.
            var btnNewToolStripItem = ctrlDataClassGrid1.HeaderStrip.Items.Find("btnNew", false).First();
            if (btnNewToolStripItem != null)
                btnNewToolStripItem.Visible = false;

            // Each delete goes through a confirmation and an editability check first; see
            // DataClassGrid1OnBeforeSelectedDataDelete.
            ctrlDataClassGrid1.BeforeSelectedDataDelete += DataClassGrid1OnBeforeSelectedDataDelete;
        }

        private void ctrlDataClassGrid1_AfterFilter(object sender, EventArgs e) 
        {
            SetStatus();
        }

        
        /// <summary>
        /// The null check matters because AfterFilter or ApplyGrouping could fire before
        /// m_toolStripTools is assigned.
        /// </summary>
        private void SetStatus()
        {
            if (m_toolStripTools != null)
            {
                m_toolStripTools.SetStatus(ctrlDataClassGrid1.GetCountToString());
            }
        }

        /// <summary>
        /// Rows that are not OrderModel instances are skipped, so grouping or subtotal rows never
        /// reach the print tools.
        /// </summary>
        private IEnumerable<ts_DataOrder> GetOrdersFunc()
        {
            return ctrlDataClassGrid1.GetSelectedData().OfType<OrderModel>().Select(om => om.Order);
        }


        /// <summary>
        /// Both the complement and the correction buttons are wired to this handler, and the sender
        /// decides the mode. A correction copies the current order, cancels the parent and uses a
        /// fixed note. A complement copies the order without cancelling it and sets a note ending
        /// with the parent's order number.
        /// </summary>
        private void ComplementOnClick(object sender, EventArgs e)
        {
            if (ctrlDataClassGrid1.Current == null)
            {
                return;
            }
            var isCorrection = sender == m_correction;
            if (m_messageService.Value.AskYesNoWarning(isCorrection
                                        ? Properties.Resources.OrderListPage_CorrectionQuestion
                                        : Properties.Resources.OrderListPage_ComplementQuestion) != MessageServiceResult.Yes)
            {
                return;
            }
            ts_DataOrder parentOrder = ((OrderModel)ctrlDataClassGrid1.Current).Order;
            // The parent is cancelled only after the copy succeeds, so a failed copy leaves the
            // parent order unchanged.
            OperationResult<ts_DataOrder> copyOrderResult = m_orderService.Value.CopyOrder(parentOrder);
            if (!copyOrderResult.Success)
            {
                m_messageService.Value.ShowWarning(copyOrderResult.Message);
                return;
            }
            if (isCorrection)
            {
                m_orderService.Value.CancelOrder(parentOrder);
            }
            var correctionOrder = copyOrderResult.ReturnValue;
            correctionOrder.Note = isCorrection ? Properties.Resources.OrderListPage_CorrectionOrder_Note : (Jalbeno.Core.Forms.Properties.Resources.OrderListPage_Complement_Note + parentOrder.OrderNumber);
            // The new order starts with no positions; it is saved empty and then opened in the
            // detail view for editing.
            correctionOrder.OrderPositions.Clear();
            correctionOrder.Save();
            ShowDetails(new OrderModel(correctionOrder, m_orderService.Value));
        }



        /// <summary>
        /// The confirmation requires a current row, but every selected OrderModel row is then
        /// cancelled, not only the current one.
        /// </summary>
        private void CancelOnClick(object sender, EventArgs eventArgs)
        {
            if (ctrlDataClassGrid1.Current == null)
            {
                return;
            }
            if (m_messageService.Value.AskYesNoWarning(Properties.Resources.OrderListPage_CancelQuestion) != MessageServiceResult.Yes)
            {
                return;
            }
            var selectedData = ctrlDataClassGrid1.GetSelectedData();
            var success = true;
            var sb = string.Empty;
            // success stays false once any cancel fails. For example, with three orders where the
            // second fails, the warning lists the messages of all three results, one per line,
            // while a run with no failure shows nothing.
            foreach (var operationResult in from ordermodel in selectedData.OfType<OrderModel>()
                                            select m_orderService.Value.CancelOrder(ordermodel.Order))
            {
                success &= operationResult.Success;
                sb = sb.AddLine(operationResult.Message);
            }
            if (!success)
            {
                m_messageService.Value.ShowWarning(sb);
            }
        }

        /// <summary>
        /// This runs on every LoadData call. It creates each toolbar item only once and refreshes
        /// the enabled state each time. The add dropdown is rebuilt because the cash fund can
        /// change between loads. Creation order matters: add goes to index 0, then copy to 1,
        /// cancel to 2 and the complement menu to 3, and each index assumes the items before it are
        /// already there.
        /// </summary>
        private void CreateAddToolStripMenu(bool enabled, bool enabledAdd)
        {
            if (m_addssb == null)
            {
                m_addssb = new ToolStripDropDownButton(ImageResources.AddOrder)
                           {
                               ToolTipText = Properties.Resources.OrderListPage_Add_ToolTipText
                           };
                ctrlDataClassGrid1.HeaderStrip.Items.Insert(0, m_addssb);
            }
            m_addssb.Enabled = enabledAdd;
            m_addssb.DropDownItems.Clear();
            // Without a cash fund, every order type except CashFundOrder is offered; with a cash
            // fund, only CashFundOrder is offered.
            foreach (var item in ts_Tools.EnumToList<OrderType>()
                        .Where(t =>
                                   {
                                       if (m_cashFund == null)
                                       {
                                           return t.Key != OrderType.CashFundOrder;
                                       }
                                       return t.Key == OrderType.CashFundOrder;
                                   })
                                      .ToList())
            {
                // The Tag holds the OrderType, which AddOnClick reads back to know which kind of
                // order to create.
                var menuItem = new ToolStripMenuItem(item.Value) { Enabled = m_addssb.Enabled, Tag = item.Key };
                menuItem.Click += AddOnClick;
                m_addssb.DropDownItems.Add(menuItem);
            }

            if (m_copy == null)
            {
                m_copy = CreateCopyToolStripButton();
            }
            m_copy.Enabled = enabledAdd;

            if (m_cancel == null)
            {
                m_cancel = CreateCancelToolStripButton();
            }
            // Cancel follows the grid-enabled flag, while copy, complement and correction follow
            // the add flag. So a cash fund with nothing left still allows cancelling but not
            // creating.
            m_cancel.Enabled = enabled;

            // Complement and correction are created together as two entries of one menu item, so
            // both references are set in the same pass.
            if (m_complement == null || m_correction == null)
            {
                var complementorcorrectionssb = new ToolStripMenuItem(ImageResources.ListPlus);
                ctrlDataClassGrid1.HeaderStrip.Items.Insert(3, complementorcorrectionssb);
                m_complement = CreateComplementToolStripButtons(complementorcorrectionssb);
                m_correction = CreateCorrectionToolStripButtons(complementorcorrectionssb);
            }
            m_complement.Enabled = enabledAdd;
            m_correction.Enabled = enabledAdd;
        }

        private ToolStripButton CreateComplementToolStripButtons(ToolStripMenuItem dropdownItem)
        {
            var result = new ToolStripButton(Properties.Resources.OrderListPage_ComplementButtonCaption);
            result.Click += ComplementOnClick;
            dropdownItem.DropDownItems.Add(result);
            return result;
        }

        private ToolStripButton CreateCorrectionToolStripButtons(ToolStripMenuItem dropdownItem)
        {
            var result = new ToolStripButton(Properties.Resources.OrderListPage_CorrectionButtonCaption);
            result.Click += ComplementOnClick;
            dropdownItem.DropDownItems.Add(result);
            return result;
        }

        private ToolStripButton CreateCancelToolStripButton()
        {
            var cancel = new ToolStripButton(ImageResources.ListMinus)
            {
                ToolTipText = Properties.Resources.OrderListPage_Cancel_ToolTipText
            };
            ctrlDataClassGrid1.HeaderStrip.Items.Insert(2, cancel);
            cancel.Click += CancelOnClick;
            return cancel;
        }

        private ToolStripButton CreateCopyToolStripButton()
        {
            var copy = new ToolStripButton(ImageResources.Copy)
            {
                Margin = new Padding(5, 3, 3, 3),
                ToolTipText = Properties.Resources.OrderListPage_Copy_ToolTipText
            };
            ctrlDataClassGrid1.HeaderStrip.Items.Insert(1, copy);
            copy.Click += CopyOnClick;
            return copy;
        }

        /// <summary>
        /// With no current row, the event is left uncancelled. A declined confirmation cancels the
        /// delete silently. An order whose data or approval status is not editable cancels it with
        /// a permission warning.
        /// </summary>
        private void DataClassGrid1OnBeforeSelectedDataDelete(object sender, CancelEventArgs cancelEventArgs)
        {
            if (ctrlDataClassGrid1.Current == null)
            {
                return;
            }
            if (
                m_messageService.Value.AskYesNoWarning(Properties.Resources.OrderListPage_DeleteQuestion) !=
                MessageServiceResult.Yes)
            {
                cancelEventArgs.Cancel = true;
                return;
            }
            var orderModel = (OrderModel)ctrlDataClassGrid1.Current;
            // Both validation checks must pass for the delete to go ahead; if either check fails,
            // the delete is cancelled.
            cancelEventArgs.Cancel = !m_validationService.Value.IsOrderEditable(orderModel.Order) ||
                                     !m_validationService.Value.IsOrderApprovalStatusEditable(orderModel.Order);
            if (cancelEventArgs.Cancel)
            {
                m_messageService.Value.ShowWarning(Properties.Resources.OrderListPage_NoDeletePermission_Warning);
            }
        }




        /// <summary>
        /// Copies the current order, saves it, and then rebuilds its positions from the parent's
        /// positions. The copy is added to the grid and opened only if no step reported a message.
        /// </summary>
        private void CopyOnClick(object sender, EventArgs eventArgs)
        {
            if (ctrlDataClassGrid1.Current == null)
            {
                return;
            }
            if (m_messageService.Value.AskYesNoWarning(Properties.Resources.OrderListPage_CopyQuestion) !=
                MessageServiceResult.Yes)
            {
                return;
            }
            var parentOrder = ((OrderModel)ctrlDataClassGrid1.Current).Order;
            var copyOrderResult = m_orderService.Value.CopyOrder(parentOrder);
            if (!copyOrderResult.Success)
            {
                m_messageService.Value.ShowWarning(copyOrderResult.Message);
                return;
            }
            string sb;
            // sb keeps whatever SaveOrder wrote into it, and each failed position save appends its
            // message after it. Any text in sb at the end therefore blocks the grid update and is
            // shown as a warning.
            if (!m_orderService.Value.SaveOrder(copyOrderResult.ReturnValue, out sb))
            {
                m_messageService.Value.ShowWarning(sb);
                return;
            }
            // Any positions on the copy are deleted and cleared first, so the copy ends with
            // exactly one fresh copy of each parent position.
            copyOrderResult.ReturnValue.OrderPositions.ForEach(p => p.Delete());
            copyOrderResult.ReturnValue.OrderPositions.Clear();
            // Each position is linked to the new order and added to its list before it is saved. A
            // failed save adds its message to sb but does not stop the remaining positions.
            foreach (var copyOrderPosition in parentOrder.OrderPositions.Select(p => m_orderService.Value.CopyOrderPosition(p)))
            {
                copyOrderPosition.Order = copyOrderResult.ReturnValue;
                copyOrderResult.ReturnValue.OrderPositions.Add(copyOrderPosition);
                string sb1;
                if (!m_orderService.Value.SaveOrderPosition(copyOrderPosition, out sb1, true))
                {
                    sb = sb.Add(sb1, Environment.NewLine);
                }
            }

            if (!string.IsNullOrEmpty(sb))
            {
                m_messageService.Value.ShowWarning(sb);
            }
            else
            {
                var optextemplateTemplateModel = new OrderModel(copyOrderResult.ReturnValue,
                                                                       m_orderService
                                                                           .Value);
                ((IList<OrderModel>)ctrlDataClassGrid1.DataSource).Add(optextemplateTemplateModel);
                ShowDetails(optextemplateTemplateModel);
                ctrlDataClassGrid1.SelectRow(optextemplateTemplateModel);
            }
        }

        /// <summary>
        /// Writes the current column layout under the same section and key that the constructor
        /// reads, so the layout returns the next time the page is built.
        /// </summary>
        public void SaveSettings()
        {
            var columns = ctrlDataClassGrid1.GetColumnSettings();
            m_settingsService.Value.SetUserSetting(OrderListColumnsSettingsInfo, columns);
        }

        private void AddOnClick(object sender, EventArgs eventArgs)
        {
            // The Tag value is converted with GetVal and written in invariant culture, because the
            // command parameters are passed as strings.
            var fill = new Dictionary<string, string>
                       {
                           { "OrderType", ((OrderType)((ToolStripItem)sender).Tag).GetVal().ToString(CultureInfo.InvariantCulture)}
                       };

            if (m_cashFund != null)
            {
                // The id is passed in invariant culture without group separators, so the command
                // parses it back for any id.
                fill.Add("CashFund",m_cashFund.CashFundId.ToString(CultureInfo.InvariantCulture));
            }

            // The cash fund is included only when the page was loaded for a fund, which matches
            // the order types the dropdown offered.
            m_commandService.Value.ExecuteCommand("jalbeno.order.AddOrderCommand", fill);
        }

        /// <summary>
        /// Link column callback; the cast assumes that every data row bound to the grid is an
        /// OrderModel.
        /// </summary>
        private void OpenDetailsDirect(object o)
        {
            ShowDetails((OrderModel)o);
        }

        /// <summary>
        /// Opening an order runs a command with the model under the "order" key, rather than
        /// showing a form directly.
        /// </summary>
        private void ShowDetails(OrderModel om)
        {
            m_commandService.Value.ExecuteCommand("jalbeno.order.ShowOrderDatailView",
                                                new Dictionary<string, object>
                                                {
                                                    { "order", om }
                                                });
        }

        private const string Settingsection = "orderlist";
        private const string Columnsettings = "columnsettings";
        /// <summary>
        /// Set on every LoadData call. It decides which order types the add dropdown offers and
        /// whether AddOnClick passes a cash fund id.
        /// </summary>
        private CashFundModel m_cashFund;
        /// <summary>
        /// These toolbar items stay null until the first LoadData call, and then they are reused on
        /// every later load.
        /// </summary>
        private ToolStripDropDownButton m_addssb;
        private ToolStripButton m_copy;
        private ToolStripButton m_cancel;
        private ToolStripButton m_complement;
        private ToolStripButton m_correction;
        private readonly OrderToolStripTools m_toolStripTools;
        /// <summary>
        /// The section and key are shared by the constructor's read and by SaveSettings' write.
        /// </summary>
        private static readonly SettingsInfo OrderListColumnsSettingsInfo = new SettingsInfo
        {
            Section = Settingsection,
            Key = Columnsettings
        };
        /// <summary>
        /// Each service is resolved on first use of Value, so creating the control resolves nothing
        /// until a service is actually needed.
        /// </summary>
        private readonly Lazy<ICommandService> m_commandService = new Lazy<ICommandService>(() => Dependency.Resolve<ICommandService>(null));
        private readonly Lazy<IOrderService> m_orderService = new Lazy<IOrderService>(() => Dependency.Resolve<IOrderService>(null));
        private readonly Lazy<ICashFundService> m_cashFundService = new Lazy<ICashFundService>(() => Dependency.Resolve<ICashFundService>(null));
        private readonly Lazy<IValidationService> m_validationService = new Lazy<IValidationService>(() => Dependency.Resolve<IValidationService>(null));
        private readonly Lazy<IMessageService> m_messageService = new Lazy<IMessageService>(() => Dependency.Resolve<IMessageService>(null));
        private readonly Lazy<ISettingsService> m_settingsService = new Lazy<ISettingsService>(() => Dependency.Resolve<ISettingsService>(null));
        #region Implementation of IOrderListControl

        public string Caption
        {
            get { return Properties.Resources.OrderListPage_Caption; }
        }

        /// <summary>
        /// This page always reports index 0.
        /// </summary>
        public int OderIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// The control itself is the widget that hosts embed.
        /// </summary>
        public object Widget
        {
            get { return this; }
        }

        /// <summary>
        /// The user can act only if one of their groups has the Objektwesen area with write
        /// permission. With a cash fund, only the remaining amount is used: for a permitted user,
        /// an open fund with rest 0 keeps editing and cancelling but disables adding. A closed fund
        /// disables both. Without a cash fund, the grid's allow flags keep their designer values.
        /// </summary>
        public void LoadData(IEnumerable<OrderModel> orders, CashFundModel cashFund = null)
        {
            m_cashFund = cashFund;
            var hasReadAndWritePermission = ts_evt.Security.User.UserGroups.Any(n => n.Berechtigungsbereich == ts_DataUserGruppe.ts_Berechtigungsbereich.Objektwesen && n.Schreiben == GroupRight.WithPermission);


            var gridEnabled = hasReadAndWritePermission;
            var canAdd = gridEnabled;
            if (cashFund != null)
            {
                
                decimal to, ist, rest = 0;
                m_cashFundService.Value.GetCashFundAmounts(cashFund.CashFund, out to, out ist,out rest);

                canAdd = canAdd && rest > 0 && !cashFund.Closed;

                gridEnabled = gridEnabled && !cashFund.Closed;
                var gridCanAdd = rest > 0;

                // This assignment updates canAdd and AllowAddNew together, so the grid and the add
                // dropdown agree.
                ctrlDataClassGrid1.AllowAddNew = canAdd = canAdd && gridCanAdd;
                ctrlDataClassGrid1.AllowEditing = gridEnabled;
                ctrlDataClassGrid1.AllowDelete = gridEnabled;
            }

            CreateAddToolStripMenu(gridEnabled, canAdd);
                        
            // A null order list binds an empty list, so the grid still has a typed data source for
            // grouping and for the copy handler's cast.
            if (orders == null)
            {
                ctrlDataClassGrid1.DataSource = new SortableBindingList<OrderModel>(new List<OrderModel>(0));
            }
            else
            {
                ctrlDataClassGrid1.DataSource = new SortableBindingList<OrderModel>(orders);
                ctrlDataClassGrid1.Enabled = true;
            }

            // Grouping runs after binding because the subtotal rows are built from the rows that
            // are currently loaded.
            ApplyGrouping();
        }

        #endregion

        /// <summary>
        /// Wired in InitializeComponent; it lets the tool buttons follow the current selection.
        /// </summary>
        private void ctrlDataClassGrid1_SelectionChanged(object sender, EventArgs e)
        {
            m_toolStripTools.EnableButtons();
        }

       

        /// <summary>
        /// Clearing the old subtotals first stops them from piling up when LoadData is called
        /// again. The rows are then sorted and grouped by grid column 0. Each group gets a bold row
        /// that sums the local-currency end price column, with the group value as its caption.
        /// </summary>
        private void ApplyGrouping()
        {
            var cellStyle = ctrlDataClassGrid1.Grid.Styles[CellStyleEnum.Subtotal0];
            cellStyle.Font = new Font(ctrlDataClassGrid1.Grid.Font, FontStyle.Bold);
            

            ctrlDataClassGrid1.Grid.Subtotal(AggregateEnum.Clear);

            ctrlDataClassGrid1.Grid.Tree.Column = 0;
            ctrlDataClassGrid1.Grid.Sort(SortFlags.Ascending, 3);
            // The column is found by name, so First throws if that column is missing from the
            // grid.
            var ignoreColumn = ctrlDataClassGrid1.Grid.Cols.OfType<Column>().First(n => n.Name == "EndPriceInLocalCurrency").Index;
            ctrlDataClassGrid1.Grid.Subtotal(AggregateEnum.Sum, 0, 0,
                                             ignoreColumn,
                                             "{0}");

            // The status is refreshed after grouping so the shown count reflects the reloaded
            // rows.
            SetStatus();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for the grid. The constructor later overrides several of these values at
        /// run time, such as filtering, the menu, the print button and the print options.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OrderListPage));
            ctrlDataClassGrid1 = new ctrlDataClassGrid();
            ((ISupportInitialize)ctrlDataClassGrid1).BeginInit();
            SuspendLayout();
            ctrlDataClassGrid1.AllowDelete = true;
            ctrlDataClassGrid1.AllowFiltering = false;
            ctrlDataClassGrid1.AllowResizing = AllowResizingEnum.Columns;
            ctrlDataClassGrid1.AllowSorting = true;
            resources.ApplyResources(ctrlDataClassGrid1, "ctrlDataClassGrid1");
            ctrlDataClassGrid1.EnableDefaultCancelDialog = false;
            ctrlDataClassGrid1.EnableSmartSave = false;
            ctrlDataClassGrid1.ExtendColumnNumber = -1;
            ctrlDataClassGrid1.ExtendLastColumn = false;
            ctrlDataClassGrid1.HighLightRowAlways = false;
            ctrlDataClassGrid1.IsMenuVisible = false;
            ctrlDataClassGrid1.Name = "ctrlDataClassGrid1";
            ctrlDataClassGrid1.PrintOptions = null;
            ctrlDataClassGrid1.ShowButtons = ShowButtonsEnum.WithFocus;
            ctrlDataClassGrid1.ShowDataContextMenueInEmptyAre = false;
            ctrlDataClassGrid1.ShowPrintButton = false;
            ctrlDataClassGrid1.SelectionChanged += ctrlDataClassGrid1_SelectionChanged;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ctrlDataClassGrid1);
            Name = "OrderListPage";
            ((ISupportInitialize)ctrlDataClassGrid1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Designer component container; it is disposed in Dispose only when it was created.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The single grid that holds all orders; every handler reads its current row, selection or
        /// data source.
        /// </summary>
        private ctrlDataClassGrid ctrlDataClassGrid1;
    }
}
