/*
 * Contract for an order list view: caption, OderIndex and widget, loading orders with an optional
 * cash fund, and saving its settings.
 */
using System.Collections.Generic;

using Jalbeno.Framework.Annotations;

namespace Jalbeno.Order.Forms
{
    internal interface IOrderListControl
    {
        string Caption { get; }
        int OderIndex { get; }
        object Widget { get; }

        void LoadData([CanBeNull] IEnumerable<OrderModel> orders, [CanBeNull] CashFundModel cashFund = null);
        void SaveSettings();
    }
}
