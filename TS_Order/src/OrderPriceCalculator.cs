/*
 * Totals an order's positions into list, discount, cash-discount, freight, tax and final prices,
 * all computed once in the constructor. Positions are wrapped as OrderPositions and grouped by
 * position type for the per-type sums. They are also grouped by tax, with customs excluded, for
 * the tax breakdown; its net-plus-tax total plus customs gives EndPrice.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Budget;
using Jalbeno.DataClasses;

namespace Jalbeno.Order
{
    public class OrderPriceCalculator
    {
        public OrderPriceCalculator([Jalbeno.Framework.Annotations.NotNull] ts_DataOrder order) {
            var orderPositions = order.OrderPositions.Select(n => new OrderPositions(n)).ToList();
            var positionDictionary = orderPositions.GroupBy(n => n.PositionType).ToDictionary(n => n.Key, n => n.ToList());

            List<OrderPositions> list;
            // Only normal positions feed this price chain; with none, all five values stay 0.
            // Example: net 100 and 50, discounts 10 and 0, and cash discounts 2 and 2 give
            // ListPrice 150, DiscountPrice 140 and ChashPrice 136.
            if (positionDictionary.TryGetValue(ts_DataOrderPos.PositionTypes.Normal, out list)) {
                ListPrice = list.Sum(n => n.NetPrice);
                DiscountValue = list.Sum(n => n.Discount);
                DiscountPrice = ListPrice - DiscountValue;
                CashDiscountValue = list.Sum(n => n.CashDiscount);
                ChashPrice = DiscountPrice - CashDiscountValue;
            }

            List<OrderPositions> orderPositionses;
            if (positionDictionary.TryGetValue(ts_DataOrderPos.PositionTypes.Freight, out orderPositionses)) {
                FreightValue = orderPositionses.Sum(n => n.NetPrice);
            }

            TaxPositionList = new List<TaxPositions>();

            // Every non-customs type, freight included, is grouped by tax here, so freight reaches
            // EndPrice through these groups rather than through FreightValue.
            foreach (var group in orderPositions.Where(n => n.PositionType != ts_DataOrderPos.PositionTypes.Customs).GroupBy(n => n.Tax)) {
                var taxPosition = new TaxPositions {
                    Taxe = group.Key,
                    SumNetPrice = group.Sum(n => n.NetPriceMinusDiscounts),
                    TaxValues = group.Sum(n => n.TaxValue),
                };
                TaxPositionList.Add(taxPosition);
                PriceBeforeCustoms += taxPosition.SumNetPrice + taxPosition.TaxValues;
            }

            List<OrderPositions> orderPositionses2;
            if (positionDictionary.TryGetValue(ts_DataOrderPos.PositionTypes.Customs, out orderPositionses2)) {
                CustomsValue = orderPositionses2.Sum(n => n.NetPrice);
            }

            // Customs positions add only their net price and get no tax group; EndPrice is
            // PriceBeforeCustoms plus that sum, and each part is 0 when it has no positions.
            EndPrice = PriceBeforeCustoms + CustomsValue;
        }

        public IList<TaxPositions> TaxPositionList { get; private set; }
        public double ListPrice { get; private set; }
        public double DiscountValue { get; private set; }
        public double DiscountPrice { get; private set; }
        public double ChashPrice { get; private set; }
        public double CashDiscountValue { get; private set; }
        public double PriceBeforeCustoms { get; private set; }
        public double FreightValue { get; private set; }
        public double CustomsValue { get; private set; }
        public double EndPrice { get; private set; }
    }

    public class TaxPositions
    {
        public double SumNetPrice { get; internal set; }
        public ts_DataTaxes Taxe { get; internal set; }
        public double TaxValues { get; internal set; }
    }
}
