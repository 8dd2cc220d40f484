/*
 * Creates, saves, copies and cancels orders and their positions on the current connection, and
 * reads their attachments and history. New orders and copies come from GetNewOrder, which checks
 * the ordering right and fills in defaults. SaveOrder saves the order, gives an unnumbered order
 * its id as number through a second save, and then writes a history entry. CopyOrder and
 * CancelOrder build on these two methods, so their rules apply to both.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Jalbeno.AttachmentClient;
using Jalbeno.Core;
using Jalbeno.Core.Interfaces;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order
{
    /// <summary>
    /// The IOrderService of the order module: orders are created by users with write right in ordering,
    /// start in the first approval status in euro, get their key as order number when first saved, and
    /// every save is recorded in the order history.
    /// </summary>
    public class OrderService : IOrderService
    {
        private readonly IValidationService m_validationService;
        private readonly IAttachmentToolsService m_attachmentToolsService;

        public OrderService(IValidationService validationService, IAttachmentToolsService attachmentToolsService)
        {
            m_validationService = validationService;
            m_attachmentToolsService = attachmentToolsService;
        }

        public OperationResult<ts_DataOrder> GetNewOrder(OrderType orderType)
        {
            // Read right or no right fails here with a message and no order; Write or higher may
            // create.
            if (ts_Security.GetPermission(ts_DataUserGruppe.ts_Berechtigungsbereich.Bestellwesen) < ts_enumRight.Write)
            {
                return new OperationResult<ts_DataOrder>(false, Resources.OrderService_GetNewOrder_NoPermission, null);
            }
            ts_DataOrder order = new ts_DataOrder_C(ts_evt.aktConnection, -1).GetNew();
            order.OrderType = orderType;
            order.OrderDate = DateTime.Today;
            // The first approval status in the cache is the starting one; with none cached, the
            // status stays null.
            order.OrderApprovalStatus = ts_evt.BasicCache.GetData_C<ts_DataOrderApprovalStatus_C>(ts_BasicData.OrderApprovalStatus).FirstOrDefault();
            ts_DataCurrency currency = ts_DataCurrency_C.GetCurrenciesByUnit(CurrencyUnit.EUR).FirstOrDefault();
            order.Currency = currency;
            // Without a euro currency the order gets no currency and a rate of 1.
            order.CurrencyRate = currency == null ? 1 : currency.DefaultCurrencyRate;
            return new OperationResult<ts_DataOrder>(order);
        }

        public bool SaveOrder(ts_DataOrder order, out string message)
        {
            bool isNew = order.IsNew;
            // Taken before saving and sorted by name, so the history lists the properties the
            // caller changed; the order number set below is not among them.
            string changes = string.Join(", ", order.ChangedProperties.OrderBy(p => p));
            if (!order.Save(out message))
            {
                return false;
            }
            // The id is known only after the first save, so a new order without a number needs a
            // second save; e.g. id 1234 becomes the number "1234" in invariant digits.
            if (string.IsNullOrEmpty(order.OrderNumber))
            {
                order.OrderNumber = order.OrderId.ToString(CultureInfo.InvariantCulture);
                if (!order.Save(out message))
                {
                    return false;
                }
            }
            // Written only when every save succeeded; the second save does not count as another
            // change.
            ts_DataOrderHistory.Add(ts_evt.aktConnection, order.OrderId, null, isNew ? OrderHistoryChangeType.Created : OrderHistoryChangeType.Changed, changes);
            message = string.Empty;
            return true;
        }

        public bool DeleteOrder(ts_DataOrder order)
        {
            return order.Delete();
        }

        public OperationResult<ts_DataOrder> CopyOrder(ts_DataOrder order)
        {
            // Copies go through GetNewOrder, so they need the same right and get today's date, the
            // first approval status and an empty number.
            OperationResult<ts_DataOrder> result = GetNewOrder(order.OrderType);
            if (!result.Success)
            {
                return result;
            }
            ts_DataOrder copy = result.ReturnValue;
            copy.Supplier = order.Supplier;
            copy.CostCenter = order.CostCenter;
            copy.CostType = order.CostType;
            copy.CostUnit = order.CostUnit;
            copy.BudgetItem = order.BudgetItem;
            copy.Budget = order.Budget;
            copy.CashFundId = order.CashFundId;
            copy.Currency = order.Currency;
            copy.CurrencyRate = order.CurrencyRate;
            copy.ConditionsOfPayment = order.ConditionsOfPayment;
            copy.DiscountPercent = order.DiscountPercent;
            copy.CashDiscountPercent = order.CashDiscountPercent;
            copy.DeliveryAddress = order.DeliveryAddress;
            copy.CallOfTender = order.CallOfTender;
            copy.Note = order.Note;
            copy.InternalNote = order.InternalNote;
            copy.PublicNote = order.PublicNote;
            // Positions are copied one by one and pointed at the copy; neither the copy nor its
            // positions are saved here.
            foreach (ts_DataOrderPos position in order.OrderPositions)
            {
                ts_DataOrderPos positionCopy = CopyOrderPosition(position);
                positionCopy.Order = copy;
                copy.OrderPositions.Add(positionCopy);
            }
            return result;
        }

        public OperationResult CancelOrder(ts_DataOrder order)
        {
            if (!m_validationService.IsOrderApprovalStatusEditable(order))
            {
                return OperationResult.Failed(string.Format(Resources.OrderService_CancelOrder_NotEditable, order.OrderNumber));
            }
            // If the save fails, the order stays flagged as cancelled in memory while the failure
            // is returned.
            order.IsCanceled = true;
            string message;
            return SaveOrder(order, out message) ? OperationResult.Succeeded() : OperationResult.Failed(message);
        }

        public ts_DataOrderPos GetNewPos(ts_DataOrder order, ts_DataOrderPos.PositionTypes positionType = ts_DataOrderPos.PositionTypes.Normal)
        {
            ts_DataOrderPos position = new ts_DataOrderPos_C(ts_evt.aktConnection, -1).GetNew();
            // The next sort number follows the highest one, not the count: sorts 1 and 3 give 4,
            // and an empty order starts at 1.
            position.Sort = order.OrderPositions.Count == 0 ? 1 : order.OrderPositions.Max(p => p.Sort) + 1;
            position.PositionType = positionType;
            position.Quantity = 1;
            position.Order = order;
            return position;
        }

        public ts_DataOrderPos CopyOrderPosition(ts_DataOrderPos position)
        {
            ts_DataOrderPos copy = new ts_DataOrderPos_C(ts_evt.aktConnection, -1).GetNew();
            // The copy keeps the source's sort number and has no order yet; the caller sets it.
            copy.Sort = position.Sort;
            copy.PositionType = position.PositionType;
            copy.Description = position.Description;
            copy.ReferenceNo = position.ReferenceNo;
            copy.Quantity = position.Quantity;
            copy.NetPrice = position.NetPrice;
            copy.DiscountPercent = position.DiscountPercent;
            copy.Tax = position.Tax;
            copy.XmlSettings = position.XmlSettings;
            return copy;
        }

        public bool SaveOrderPosition(ts_DataOrderPos position, out string message, bool writeHistory)
        {
            if (!position.Save(out message))
            {
                return false;
            }
            if (writeHistory)
            {
                // History entries name the position by its description.
                ts_DataOrderHistory.Add(ts_evt.aktConnection, position.OrderId, position.OrderPosId, OrderHistoryChangeType.Changed, position.Description);
            }
            message = string.Empty;
            return true;
        }

        public object GetOrderPosSettings(OrderType orderType, string xmlSettings)
        {
            // Only travel expense positions have settings; all other types get null.
            if (orderType != OrderType.TravelExpense)
            {
                return null;
            }
            // Empty XML gives default settings; otherwise the XML is read as
            // TravelExpensePositionSettings.
            return string.IsNullOrEmpty(xmlSettings)
                ? new TravelExpensePositionSettings()
                : new XmlSerializer(typeof(TravelExpensePositionSettings)).Deserialize(new StringReader(xmlSettings));
        }

        public IEnumerable<IDataClassAttachment> GetAttachments(ts_DataOrder order)
        {
            var rows = new ts_DataOrderAttachment_C(ts_evt.aktConnection, order.OrderId);
            // All attachment files of the order are fetched in one call by their ids.
            var files = m_attachmentToolsService.GetAttachments(rows.Select(a => a.AttachmentId).ToArray());
            if (!files.Success)
            {
                // A failed fetch yields an empty list, not an error.
                return new List<IDataClassAttachment>();
            }
            // Each row is matched to its file by id; rows whose file was not returned are left
            // out.
            return rows
                .Select(a => new OrderAttachment { Attachment = files.ReturnValue.FirstOrDefault(f => f.Id == a.AttachmentId), DataOrderAttachment = a })
                .Where(a => a.Attachment != null)
                .ToList<IDataClassAttachment>();
        }

        public IEnumerable<IHistoryModel> GetOrderHistory(IEnumerable<ts_DataOrder> orders)
        {
            // Unsaved orders are skipped, and each history row is wrapped together with its change
            // information.
            return new ts_DataOrderHistory_C(ts_evt.aktConnection, orders.Where(o => !o.IsNew)).Select(h => new OrderHistoryModel(h, h.ChangeInformation)).ToList<IHistoryModel>();
        }
    }
}
