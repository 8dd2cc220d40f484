/*
 * Exposes one order position, read-only, for the grouped order list, together with the order model
 * it is listed under.
 */
using Jalbeno.Core;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;

namespace Jalbeno.Order
{
    /// <summary>A position as the grouped order list shows it, under its order.</summary>
    public class OrderPositionModel
    {
        private readonly ts_DataOrderPos m_position;

        public OrderPositionModel(ts_DataOrderPos position, OrderModel order, IOrderService orderService)
        {
            m_position = position;
            Order = order;
        }

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        public OrderModel Order { get; private set; }

        public ts_DataOrderPos Position
        {
            get { return m_position; }
        }

        public int Sort
        {
            get { return m_position.Sort; }
        }

        public double Quantity
        {
            get { return m_position.Quantity; }
        }

        public string ReferenceNo
        {
            get { return m_position.ReferenceNo; }
        }

        public string Description
        {
            get { return m_position.Description; }
        }

        public double DiscountPercent
        {
            get { return m_position.DiscountPercent; }
        }

        public double NetPrice
        {
            get { return m_position.NetPrice; }
        }

        public ts_DataTaxes Tax
        {
            get { return m_position.Tax; }
        }

        public double EndPrice
        {
            // Shows the position's Price as stored; nothing is computed here.
            get { return m_position.Price; }
        }
    }
}
