/*
 * Turns the totals of an OrderPriceCalculator into named numeric fields under the "OrderSums."
 * prefix. Most fields pass a calculator property straight through. The net, tax and pre-tax totals
 * are summed over its tax position list each time the field's lambda runs, so they reflect the
 * list at that moment.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Order.Properties;

namespace Jalbeno.Order
{
	public class OrderSumsConverter : ConverterBase<OrderPriceCalculator>
	{
        /// <summary>
        /// Field names are matched case-insensitively. Reusing a name in this array would make
        /// ToDictionary throw when the type first initializes.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[] 
		{
			new DynamicNumberConverterField<OrderPriceCalculator>("ListPrice", 
                Resources.OrderSumsConverter_ListPrice_Description, data => data.ListPrice),
            new DynamicNumberConverterField<OrderPriceCalculator>("DiscountValue", 
                Resources.OrderSumsConverter_DiscountValue_Description, data => data.DiscountValue),
            new DynamicNumberConverterField<OrderPriceCalculator>("DiscountPrice", 
                Resources.OrderSumsConverter_DiscountPrice_Description, data => data.DiscountPrice),
            new DynamicNumberConverterField<OrderPriceCalculator>("CashDiscountValue", 
                Resources.OrderSumsConverter_CashDiscountValue_Description, data => data.CashDiscountValue),
            new DynamicNumberConverterField<OrderPriceCalculator>("CashDiscountPrice", 
                Resources.OrderSumsConverter_CashDiscountPrice_Description, data => data.ChashPrice),
            new DynamicNumberConverterField<OrderPriceCalculator>("FreightValue", 
                Resources.OrderSumsConverter_FreightValue_Description, data => data.FreightValue),
            new DynamicNumberConverterField<OrderPriceCalculator>("NettoPrice", 
                Resources.OrderSumsConverter_NettoPrice_Description, data => data.TaxPositionList.Sum(t => t.SumNetPrice)),     
            new DynamicNumberConverterField<OrderPriceCalculator>("TaxesValue", 
                Resources.OrderSumsConverter_TaxesValue_Description, data => data.TaxPositionList.Sum(t => t.TaxValues)),
            new DynamicNumberConverterField<OrderPriceCalculator>("PriceBeforeCustoms",	
                Resources.OrderSumsConverter_PriceBeforeCustoms_Description, data => data.PriceBeforeCustoms),
            new DynamicNumberConverterField<OrderPriceCalculator>("TotalWithoutTaxes",
                Resources.OrderSumsConverter_TotalWithoutTaxes, data => data.TaxPositionList.Sum(t => t.SumNetPrice) + data.CustomsValue),
            new DynamicNumberConverterField<OrderPriceCalculator>("CustomsValue", 
                Resources.OrderSumsConverter_CustomsValue_Description, data => data.CustomsValue),
            new DynamicNumberConverterField<OrderPriceCalculator>("EndPrice", 
                Resources.OrderSumsConverter_EndPrice_Description, data => data.EndPrice),
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public OrderSumsConverter(OrderPriceCalculator data) : base(data) {}

        public override string FieldNamePrefix => "OrderSums.";

        public override Dictionary<string, IConverterField> Fields => FieldsLookup;
     }
}
