using System.Collections.Generic;
using Jalbeno.AttachmentClient;
using Jalbeno.Core.Services;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework;

namespace Jalbeno.Core
{
    /// <summary>The orders: new, copied, saved, cancelled and deleted orders and positions, the settings of positions, attachments and history.</summary>
    public interface IOrderService
    {
        /// <summary>A new (unsaved) order of the type; fails when the user may not order.</summary>
        OperationResult<ts_DataOrder> GetNewOrder(OrderType orderType);

        /// <summary>Saves the order with its positions and records the change; false with the message when it cannot be saved.</summary>
        bool SaveOrder(ts_DataOrder order, out string message);

        bool DeleteOrder(ts_DataOrder order);

        /// <summary>A new (unsaved) order with the data and positions of the order.</summary>
        OperationResult<ts_DataOrder> CopyOrder(ts_DataOrder order);

        /// <summary>Marks the order as cancelled and saves it.</summary>
        OperationResult CancelOrder(ts_DataOrder order);

        /// <summary>A new position of the order (after its last one), of the type.</summary>
        ts_DataOrderPos GetNewPos(ts_DataOrder order, ts_DataOrderPos.PositionTypes positionType = ts_DataOrderPos.PositionTypes.Normal);

        /// <summary>A new position (of no order yet) with the data of the position.</summary>
        ts_DataOrderPos CopyOrderPosition(ts_DataOrderPos position);

        /// <summary>Saves the position (of a saved order); with writeHistory the change is recorded in the order's history.</summary>
        bool SaveOrderPosition(ts_DataOrderPos position, out string message, bool writeHistory);

        /// <summary>The settings of the positions of the order type read from the XML of a position; null for types whose positions have none.</summary>
        object GetOrderPosSettings(OrderType orderType, string xmlSettings);

        IEnumerable<IDataClassAttachment> GetAttachments(ts_DataOrder order);

        /// <summary>The recorded changes of the orders, newest first.</summary>
        IEnumerable<IHistoryModel> GetOrderHistory(IEnumerable<ts_DataOrder> orders);
    }
}
