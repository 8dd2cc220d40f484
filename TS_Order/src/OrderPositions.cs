/*
 * Computes one order line's amounts at construction: the line total after quantity and line
 * discount, order and cash discounts for normal lines, and rounded tax on the rest.
 */
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Order
{
	internal class OrderPositions
	{
		public OrderPositions([NotNull] ts_DataOrderPos orderPos)
		{
			NetPrice = orderPos.NetPrice*orderPos.Quantity;
			// The line discount is not rounded. For example, price 10, quantity 3 and 10% give 27,
			// and a 5% order discount then gives 1.35.
			NetPrice -= NetPrice*orderPos.DiscountPercent/100.0;

			// Only normal lines get order and cash discounts; other lines keep both at zero.
			if (orderPos.PositionType == ts_DataOrderPos.PositionTypes.Normal)
			{
				Discount = System.Math.Round(NetPrice*orderPos.Order.DiscountPercent/100.0, 2);
				var temp = NetPrice - Discount;
				// Cash discount is taken from the amount left after the order discount, so 2% of
				// 25.65 rounds to 0.51.
				CashDiscount = System.Math.Round(temp*orderPos.Order.CashDiscountPercent/100.0, 2);
			}

			Tax = orderPos.Tax;
			PositionType = orderPos.PositionType;
		}

		public double NetPrice { get; private set; }

		public double Discount { get; private set; }

		public double CashDiscount { get; private set; }

		public double NetPriceMinusDiscounts
		{
			get
			{
				return NetPrice - Discount - CashDiscount;
			}
		}

		public double TaxValue
		{
			get
			{
				// A line without a tax record adds zero tax.
				if (Tax == null)
				{
					return 0;
				}

				return System.Math.Round(NetPriceMinusDiscounts*Tax.SalesTaxValue/100.0, 2);
			}
		}

		public ts_DataOrderPos.PositionTypes PositionType { get; private set; }

		[CanBeNull]
		public ts_DataTaxes Tax { get; private set; }
	}
}
