/*
 * Shows and edits one order inside a view. Configure either loads an existing OrderModel from the
 * configuration's property bag, or, for a new order, collects budget data with OrderBudgetDialog
 * and asks the order service for a new order. LoadData binds that model to the BindingSource
 * prepared by InitGrid, places a type-specific detail page in panel1, fills the approval-status
 * list and attachments, and decides which controls are enabled. The constructor must run before
 * Configure, because LoadData relies on m_toolStripTools and the bindings. Saving goes through
 * CanSave for validation and then Save, which saves the detail page first and then the order;
 * m_order is the shared state read by every handler.
 */
using System;
using Jalbeno.Order.Forms.Editors;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalbeno.AttachmentClient;
using Jalbeno.Core;
using Jalbeno.Core.Commands;
using Jalbeno.Core.Forms;
using Jalbeno.Core.Forms.Regions;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Regions;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.Extensions;
using Jalbeno.Framework.Validation;
using Jalbeno.Order.Forms.DetailPages;
using Jalbeno.Order.Forms.Properties;
using Resources = Jalbeno.Order.Forms.Properties.Resources;

namespace Jalbeno.Order.Forms
{
    public partial class OrderDetailView : ViewBase, ISaveableContent, IConfigurable<IViewConfiguration>
    {
        [UsedImplicitly]
        public class ViewNameGenerator : IViewNameGenerator
        {
            /// <summary>
            /// Returns configuration.Id, a colon, then a suffix. When the bag holds a model under
            /// "order", the suffix is its OrderId in invariant culture, so order 1234 always maps
            /// to "Id:1234". A new order adds a fresh Guid, so each new order gets a distinct name.
            /// Without an "order" entry the suffix is empty, giving "Id:".
            /// </summary>
            public string GetViewName(IViewConfiguration configuration)
            {
                object orderModel;
                var viewName = String.Empty;
                if (configuration.PropertyBag.TryGetValue("order", out orderModel))
                {
                    // The cast throws InvalidCastException if the "order" entry is not an
                    // OrderModel.
                    var orderModel2 = (OrderModel)orderModel;
                    viewName = orderModel2.OrderId.ToString(CultureInfo.InvariantCulture); //view for order with given id already opened
                    if (orderModel2.Order.IsNew)
                        viewName += Guid.NewGuid(); //open view for every new order in a different tabpage
                }


                return configuration.Id + ":" + viewName;
            }
        }

        /// <summary>
        /// Injected service that decides editability and printability and supplies the allowed
        /// approval statuses.
        /// </summary>
        private readonly IValidationService m_validationService;
        /// <summary>
        /// Created once by DetailPage. FinishEditing and Save dereference it directly, so LoadData
        /// must have run before either is used.
        /// </summary>
        private IOrderDetailPage m_detailPage;
        /// <summary>
        /// Resolved on first use, so building the view does not touch the container; the same Lazy
        /// instances are shared with m_toolStripTools.
        /// </summary>
        private readonly Lazy<IOrderService> m_orderService = new Lazy<IOrderService>(() => Dependency.Resolve<IOrderService>());
        private readonly Lazy<IMessageService> m_messageService = new Lazy<IMessageService>(() => Dependency.Resolve<IMessageService>());
        private OrderModel m_order;
        /// <summary>
        /// Null when the attachment service is unavailable; each use checks for null first.
        /// </summary>
        private AttachmentPictureViewer m_pictureViewer;
        /// <summary>
        /// Created only outside design mode; it reads the current order through GetOrder.
        /// </summary>
        private readonly OrderToolStripTools m_toolStripTools;

        /// <summary>
        /// Two paths exist. An existing order under "order" is loaded directly. Otherwise
        /// "OrderType" must parse into OrderType, or an ApplicationException is thrown. Because the
        /// value goes through ToString, an enum value, its name or its numeric text all parse.
        /// </summary>
        public void Configure([NotNull]IViewConfiguration configuration)
        {
            object orderModel;
            if (configuration.PropertyBag.TryGetValue("order", out orderModel))
            {
                LoadData((OrderModel)orderModel);
                Caption = Resources.OrderDetailView_Caption.AddWithSpace(m_order.OrderNumber);
                return;
            }

            object ordertype;
            OrderType type;
            if (!configuration.PropertyBag.TryGetValue("OrderType", out ordertype) ||
                !Enum.TryParse(ordertype.ToString(), out type))
                throw new ApplicationException("No Order");
            // The dialog starts from today's date. If it is not confirmed with OK, the view closes
            // before any order is requested.
            var orderBudgetDialog = new OrderBudgetDialog(DateTime.Today, type);
            orderBudgetDialog.ShowDialog();
            if (orderBudgetDialog.DialogResult != DialogResult.OK)
            {
                Close(true);
                return;
            }

            // The new order is requested only after OK, and the dialog's selections, including
            // Supplier, are copied into the new model. On failure the service message is shown as
            // a warning and the view closes.
            var orderResult = m_orderService.Value.GetNewOrder(type);
            if (orderResult.Success)
            {
                var newOrderModel = new OrderModel(orderResult.ReturnValue, m_orderService.Value)
                {
                    CostCenter = orderBudgetDialog.CostCenter,
                    CostUnit = orderBudgetDialog.CostUnit,
                    CostType = orderBudgetDialog.CostType,
                    BudgetItem = orderBudgetDialog.BudgetItem,
                    BudgetModel = orderBudgetDialog.BudgetModel,
                    Supplier = orderBudgetDialog.Supplier
                };
                LoadData(newOrderModel);
                Caption = Resources.OrderDetailView_NewOrderCaption;
            }
            else
            {
                m_messageService.Value.ShowWarning(orderResult.Message, Resources.OrderListPage_CreateOrderFaildMessage_Caption);
                Close(true);
            }
        }

        /// <summary>
        /// InitializeComponent must come first because it creates every control used below. In
        /// design mode the constructor stops after setting the image, so no services are resolved
        /// and no bindings, tools or viewer are created.
        /// </summary>
        public OrderDetailView(IValidationService validationService)
        {
            m_validationService = validationService;
            InitializeComponent();
            btnSaveAndClose.Image = ImageResources.Save;

            if (DesignUtilities.InDesignMode)
                return;
            // GetOrder is passed as a delegate so the tools read m_order when they run, not when
            // they are built.
            m_toolStripTools = new OrderToolStripTools(m_orderService, m_messageService, new Lazy<IValidationService>(() => validationService), GetOrder);
            m_toolStripTools.CreatePrintButtons(tsHeader);
            InitGrid();
            InitializeAttachemntPicutreViewer();
        }

        /// <summary>
        /// Wraps the current order in a one-element array; m_order must already be loaded when the
        /// tools call this.
        /// </summary>
        private IEnumerable<ts_DataOrder> GetOrder()
        {
            return new[] { m_order.Order };
        }

        /// <summary>
        /// If the attachment service is unavailable, the tab is removed from tcPages so it cannot
        /// be selected. Otherwise a picture viewer fills the tab.
        /// </summary>
        private void InitializeAttachemntPicutreViewer()
        {
            var attachmnetToolsService = Dependency.Resolve<IAttachmentToolsService>();
            if (!attachmnetToolsService.IsAttachmentServiceAvailable())
            {
                tcPages.TabPages.Remove(tpAttachments);
                tpAttachments.Visible = false;
            }
            else
            {
                // CreateNewAttachment is the callback the viewer uses to create attachment
                // records; category, owner and permission columns are hidden.
                m_pictureViewer = new AttachmentPictureViewer(m_messageService.Value, attachmnetToolsService, "Orders", CreateNewAttachment)
                {
                    ShowCategory = false,
                    ShowOwner = false,
                    ShowPermission = false,
                    SplitterPosition = 200
                };
                tpAttachments.Controls.Add(m_pictureViewer);
                m_pictureViewer.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Saves the link between the attachment id and the current order at once, then returns a
        /// wrapper holding both. This needs a real OrderId, which is why the tab handler saves a
        /// new order before enabling the viewer.
        /// </summary>
        private IDataClassAttachment CreateNewAttachment(AttachmentInfo attachmentInfo)
        {
            var newAttachmentContainer = new ts_DataOrderAttachment_C(Global.ts_evt.aktConnection, -100);
            var newAttachment = newAttachmentContainer.GetNew();
            newAttachment.AttachmentId = attachmentInfo.Id;
            newAttachment.OrderId = m_order.OrderId;
            newAttachment.Save();
            return new OrderAttachment()
            {
                Attachment = attachmentInfo,
                DataOrderAttachment = newAttachment
            };
        }

        /// <summary>
        /// The order of steps matters. The model is rebound first, then the detail page is ensured,
        /// because SetEnabled calls m_detailPage.SetEnabled. Rights are evaluated last.
        /// </summary>
        private void LoadData(OrderModel order)
        {
            m_order = order;
            bs.DataSource = m_order;
            bs.ResetBindings(false);

            m_toolStripTools.EnableButtons();

            DetailPage(m_order.Order.OrderType);

            SetMetadataLabels();
            // The allowed statuses are extended with the order's current status when it is
            // missing, so the lookup can still display it. For example, allowed {A, B} with
            // current C becomes {A, B, C}.
            var orderApprovalstatus = m_validationService.GetOrderApprovalStatus(m_order.Order.OrderType, m_order.Order.CostCenterId);
            if (!orderApprovalstatus.Contains(order.OrderApprovalStatus))
                orderApprovalstatus.Add(order.OrderApprovalStatus);
            cboOrderApprovalStatus.Properties.DataSource = orderApprovalstatus;
            // "N0" adds group separators in the current culture, for example 12345 becomes
            // "12,345" under en-US.
            tslblId.Text = "OrderID:".AddWithSpace(order.OrderId.ToString("N0"));

            // Subscribed on each LoadData call; the handler reacts only to approval-status
            // changes.
            m_order.PropertyChanged += m_order_PropertyChanged;
            if (m_pictureViewer != null)
            {
                var attachments = m_orderService.Value.GetAttachments(m_order.Order).ToList();
                m_pictureViewer.ShowData(attachments);
                tpAttachments.Text = String.Format(Resources.OrderDetailView_AttachmentTabCaption, attachments.Count);
            }


            // An order with no cash fund counts as not closed. A closed cash fund turns off both
            // flags below.
            var notClosed = m_order.Order.CashFund == null || !m_order.Order.CashFund.Closed;

            // The first flag is "not closed and order editable". The second is "not closed, status
            // editable, and the current status is in the result of a second GetOrderApprovalStatus
            // call".
            SetEnabled(notClosed && m_validationService.IsOrderEditable(order.Order), notClosed && m_validationService.IsOrderApprovalStatusEditable(order.Order) && m_validationService.GetOrderApprovalStatus(m_order.Order.OrderType, m_order.Order.CostCenterId).Contains(order.OrderApprovalStatus));

            historyPage.LoadData(m_orderService.Value.GetOrderHistory(new[] { m_order.Order }));
        }

        /// <summary>
        /// Every field control except the approval lookup gets enabled &amp;&amp; status, so
        /// status=false disables them even when enabled is true. The approval lookup depends on
        /// status alone. The save button is not touched here.
        /// </summary>
        private void SetEnabled(bool enabled, bool status)
        {
            txtAccounting.Enabled = enabled && status;
            txtBudget.Enabled = enabled && status;
            txtCallOfTender.Enabled = enabled && status;
            dtpOrderDate.Enabled = enabled && status;
            cboCurrency.Enabled = enabled && status;
            txtCurrencyRate.Enabled = enabled && status;
            m_detailPage.SetEnabled(enabled && status);
            cboOrderApprovalStatus.Enabled = status;
            chkInvoiceFollows.Enabled = enabled && status;
        }

        /// <summary>
        /// Only approval-status changes trigger a re-check of rights; all other property changes
        /// are ignored.
        /// </summary>
        private void m_order_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "OrderApprovalStatusId")
                return;
            UpdateControls(m_order);
        }

        /// <summary>
        /// The page is built only on the first call. Later calls, once panel1 has a child and
        /// m_detailPage is set, just hand over the new model and do not consult the type.
        /// </summary>
        private void DetailPage(OrderType type)
        {
            if (panel1.Controls.Count > 0 && m_detailPage != null)
            {
                m_detailPage.OrderModel = m_order;
                return;
            }
            var detailPage = GetOrderDetailPage(type);
            var uc = (Control)detailPage;

            uc.Margin = new Padding(0);
            uc.Name = detailPage.GetType().Name;
            uc.Dock = DockStyle.Fill;
            m_detailPage = detailPage;
            panel1.Controls.Add(uc);
            m_detailPage.OrderModel = m_order;
        }

        /// <summary>
        /// Maps the three supported order types to pages resolved from the container; any other
        /// value throws ArgumentOutOfRangeException.
        /// </summary>
        [NotNull]
        private static IOrderDetailPage GetOrderDetailPage(OrderType type)
        {
            IOrderDetailPage detailPage;
            switch (type)
            {
                case OrderType.MaterialOrder:
                    detailPage = Dependency.Resolve<MaterialOrderPage>();
                    break;
                case OrderType.TravelExpense:
                    detailPage = Dependency.Resolve<TravelExpensePage>();
                    break;

                case OrderType.CashFundOrder:
                    detailPage = Dependency.Resolve<CashFundOrderPage>();
                    break;
                default:
                    throw new ArgumentOutOfRangeException("type");
            }
            return detailPage;
        }

        /// <summary>
        /// Recomputes rights from the validation service without the cash-fund check. It also
        /// enables the save button when either right holds. txtCallOfTender and chkInvoiceFollows
        /// keep their current state.
        /// </summary>
        private void UpdateControls(OrderModel order)
        {
            bool canEditOrderApprovalStatus = m_validationService.IsOrderApprovalStatusEditable(order.Order);
            bool canEditOrder = m_validationService.IsOrderEditable(order.Order);
            var canPrintOrder = m_validationService.IsOrderPrintable(order.Order);
            txtAccounting.Enabled = canEditOrder;
            txtBudget.Enabled = canEditOrder;
            dtpOrderDate.Enabled = canEditOrder;
            cboCurrency.Enabled = canEditOrder;
            txtCurrencyRate.Enabled = canEditOrder;
            if (m_detailPage != null)
                m_detailPage.SetEnabled(canEditOrder);
            cboOrderApprovalStatus.Enabled = canEditOrderApprovalStatus;
            btnSaveAndClose.Enabled = canEditOrderApprovalStatus || canEditOrder;

            m_toolStripTools.EnableButtons();
        }

        /// <summary>
        /// Setting the type as DataSource lets bindings be created before any instance exists;
        /// LoadData later swaps in the real model.
        /// </summary>
        private void InitGrid()
        {
            bs.DataSource = typeof(OrderModel);
            // OnPropertyChanged writes a chosen status to the model as soon as the selection
            // changes, not when the control validates.
            var orderApprovalStatusBinding = cboOrderApprovalStatus.DataBindings.Add("EditValue", bs, "OrderApprovalStatus").ParseDBNullAsNull();
            orderApprovalStatusBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            txtOrderNumber.DataBindings.Add("Text", bs, "OrderNumber");
            dtpOrderDate.DataBindings.Add("Value", bs, "OrderDate");
            txtInternalNote.DataBindings.Add("Text", bs, "InternalNote");
            txtBudget.DataBindings.Add("Text", bs, "BudgetModel", true, DataSourceUpdateMode.OnPropertyChanged, null, "compta|availablebudget");
            txtAccounting.DataBindings.Add("Text", bs, "Accounting");
            cboCurrency.DataBindings.Add("EditValue", bs, "Currency").ParseDBNullAsNull();
            txtCurrencyRate.DataBindings.Add("Text", bs, "CurrencyRate");
            txtNote.DataBindings.Add("Text", bs, "PublicNote");
            txtCallOfTender.DataBindings.Add("Text", bs, "CallOfTender");

            // The approval lookup starts with every cached status; LoadData later replaces its
            // DataSource with the allowed list.
            cboOrderApprovalStatus.SetData("Name", Global.ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(Global.ts_BasicData.DataOrderApprovalStatus).ToList());

            // Expression-based bindings; SetEnum fills the lookups with the values of each enum.
            cboDeliveryStatus.Bind<LookUpEdit, OrderModel>(cbo => cbo.EditValue, bs, m => m.DeliveryStatus);
            cboDeliveryStatus.SetEnum<DeliveryStatus>();

            cboPaymentStatus.Bind<LookUpEdit, OrderModel>(cbo => cbo.EditValue, bs, m => m.PaymentStatus);
            cboPaymentStatus.SetEnum<PaymentStatus>();

            cboCurrency.SetData("CurrencyName", Global.ts_DataCurrency_C.GetCurrenciesByUnit(Global.CurrencyUnit.EUR));
            chkInvoiceFollows.Bind<CheckBox, OrderModel>(chk => chk.Checked, bs, m => m.InvoiceFollows);
            var isConsistentDataSource = new List<KeyValuePair<bool, string>>();
            isConsistentDataSource.Add(new KeyValuePair<bool, string>(true, Resources.OrderDetailView_Canceled_Caption));
            isConsistentDataSource.Add(new KeyValuePair<bool, string>(false, Resources.OrderDetailView_NotCanceled_Caption));
            chkConsistent.Bind<CheckBox, OrderModel>(c => c.Checked, bs, om => om.IsConsistent);
        }

        /// <summary>
        /// The creator's default cost center is appended only when the user, the person object and
        /// the cost center are all non-null. Save calls this again so the labels reflect the saved
        /// state.
        /// </summary>
        private void SetMetadataLabels()
        {
            var createInfo = m_order.Order.CreateInfo;
            if (m_order.Order.UserCreate != null && m_order.Order.UserCreate.PersObject != null && m_order.Order.UserCreate.PersObject.DefaultCostCenter != null)
                createInfo = createInfo.Add(m_order.Order.UserCreate.PersObject.DefaultCostCenter.Number, Resources.OrderDetailView_SetMetadataLabels_CostCenter);
            ctsddbUserCreated.CustomText = createInfo;
            ctsddbUserCreated.Contact = m_order.Order.PersonCreate;

            ctsddbUserModified.CustomText = m_order.Order.ModifiedInfo;
            ctsddbUserModified.Contact = m_order.Order.PersonModified;
        }

        /// <summary>
        /// The view closes only after a successful save; on failure the warning has already been
        /// shown and the view stays open.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            if (ValidateAndSave())
                Close(false);
        }

        /// <summary>
        /// Saves only when CanSave passes; a failed validation or save is shown as a warning.
        /// Returns whether the order was saved.
        /// </summary>
        private bool ValidateAndSave()
        {
            var result = CanSave;
            if (result.Success)
                result = Save();
            if (!result.Success)
                m_messageService.Value.ShowWarning(result.Message, Resources.OrderDetailView_OrderValidationError);
            return result.Success;
        }

        /// <summary>
        /// Validation runs in two stages: attribute validation first, then the order's own
        /// Validate. Attribute errors are joined one per line, each prefixed with " - ", so errors
        /// "A" and "B" give " - A", newline, " - B". Reading this property commits pending edits
        /// through FinishEditing.
        /// </summary>
        public OperationResult CanSave
        {
            get
            {
                FinishEditing();

                var validationResult = ValidationHelper.ValidateObject(m_order.Order);
                if (!validationResult.IsValid)
                    return OperationResult.Failed(validationResult.ValidationErrors.JoinToString(Environment.NewLine, s => " - " + s));

                string message;
                if (!m_order.Order.Validate(out message))
                    return OperationResult.Failed(message);

                return OperationResult.Succeeded();
            }
        }

        /// <summary>
        /// Also commits pending edits. The result is true when the order or any of its positions is
        /// dirty, and false when no order is loaded.
        /// </summary>
        public Boolean IsDirty
        {
            get
            {
                FinishEditing();

                if (m_order != null)
                {
                    return m_order.Order.IsDirty || m_order.OrderPositions.Any(n => n.IsDirty);
                }
                return false;
            }
        }

        /// <summary>
        /// The detail page commits first, then EndEdit pushes the current control values into the
        /// bound model.
        /// </summary>
        private void FinishEditing()
        {
            m_detailPage.FinishEditing();
            bs.EndEdit();
        }

        /// <summary>
        /// Performs no validation itself, so callers should check CanSave first, as ValidateAndSave
        /// does. If the detail page fails to save, the order is not saved.
        /// </summary>
        public OperationResult Save()
        {

            FinishEditing();

            var detailPageSaveResult = m_detailPage.Save();
            if (!detailPageSaveResult.Success)
                return detailPageSaveResult;

            string message;
            if (!m_orderService.Value.SaveOrder(m_order.Order, out message))
                return OperationResult.Failed(message);

            SetMetadataLabels();

            return OperationResult.Succeeded();
        }

        /// <summary>
        /// Handles the button of both the accounting and the budget editors. The dialog is
        /// prefilled from the model, and on OK the five budget values are copied back, without
        /// Supplier. Cancelling leaves the model unchanged.
        /// </summary>
        private void txtAccounting_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var orderBudgetDialog = new OrderBudgetDialog(m_order.OrderDate, m_order.OrderType)
            {
                CostCenter = m_order.CostCenter,
                CostUnit = m_order.CostUnit,
                CostType = m_order.CostType,
                BudgetItem = m_order.BudgetItem,
                BudgetModel = m_order.BudgetModel
            };
            if (orderBudgetDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_order.CostCenter = orderBudgetDialog.CostCenter;
                m_order.CostUnit = orderBudgetDialog.CostUnit;
                m_order.CostType = orderBudgetDialog.CostType;
                m_order.BudgetItem = orderBudgetDialog.BudgetItem;
                m_order.BudgetModel = orderBudgetDialog.BudgetModel;
            }
        }

        /// <summary>
        /// A new order is saved before its attachments are shown, since attachment records need its
        /// id; if that save fails, the viewer is disabled. Attachments reload every time their tab
        /// is selected, and history reloads every time its tab is selected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tcPages.SelectedTab == tpAttachments)
            {
                if (m_order.Order.IsNew)
                {
                    if (!ValidateAndSave())
                    {
                        if (m_pictureViewer != null)
                            m_pictureViewer.Enabled = false;
                        return;
                    }
                }
                if (m_pictureViewer != null)
                {
                    m_pictureViewer.Enabled = true;
                    var attachments = m_orderService.Value.GetAttachments(m_order.Order).ToList();
                    m_pictureViewer.ShowData(attachments);
                }
            }
            else if (tcPages.SelectedTab == tpHistory)
            {
                historyPage.LoadData(m_orderService.Value.GetOrderHistory(new[] { m_order.Order }));
            }
        }
    }
}
