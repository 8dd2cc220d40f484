/*
 * Exposes order positions to a field-based converter through a name-to-value table and one
 * sub-converter factory. The static constructor builds both once, and every instance shares them.
 * The table maps each field name to a lambda that reads one position, such as its sort number,
 * quantity, description, prices, discounts, taxes and reference number. Instances hold only the
 * data given to the base class and return the shared objects through the overridden properties, so
 * the table and list must not be changed at run time.
 */
namespace Jalbeno.Order
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Jalbeno.Core;
    using Jalbeno.Core.FieldConverter.ConverterFields;
    using Jalbeno.DataClasses.Budget;
    using Jalbeno.Framework.Annotations;
    using Jalbeno.Framework.Converter.Interfaces;
    using Jalbeno.Core.InversionOfControl;

    public class OrderPositionConverter : Core.FieldConverter.ConverterBase<ts_DataOrderPos>
    {
        /// <summary>
        /// Built once in the static constructor with a case-insensitive comparer, so a lookup of
        /// "pos" finds the "Pos" field.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup;

        /// <summary>
        /// Each entry takes one position and returns a converter for it; the list currently holds a
        /// single factory.
        /// </summary>
        private static readonly List<Func<ts_DataOrderPos, IConverter>> DirectSubConverterList;

        static OrderPositionConverter()
        {
            // Some names read the same property under another name: ListPrice and ListUnitNetPrice
            // both give NetPrice, EndPrice and DiscountTotalGrossPrice both give Price, and
            // NetPriceTotal and ListTotalNetPrice both give NetPriceTotal. "Tax" gives 0 when Tax
            // is null. "N0" formats with the current culture and no decimals, so a Sort of 1234
            // becomes "1,234" under en-US.
            IConverterField[] fields = new IConverterField[]
                                           {
                                               new DynamicConverterField<ts_DataOrderPos>("Pos", string.Empty, (data, sett, dict) => data.Sort.ToString("N0")),
                                               new DynamicConverterField<ts_DataOrderPos>("Quantity", string.Empty, (data, sett, dict) => data.Quantity.ToString("N0")),
                                               new DynamicConverterField<ts_DataOrderPos>("Description", string.Empty, (data, sett, dict) => data.Description),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("ListPrice", string.Empty, (data) => data.NetPrice),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("DiscountPercent", string.Empty, (data) => data.DiscountPercent),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("DiscountValue", string.Empty, (data) => data.DiscountValue),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("Tax", string.Empty, (data) => data.Tax == null ? 0 : data.Tax.SalesTaxValue),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("NetPriceTotal", string.Empty, (data) => data.NetPriceTotal),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("EndPrice", string.Empty, (data) => data.Price),
                                               new DynamicConverterField<ts_DataOrderPos>("ReferenceNo", string.Empty, (data, sett, dict) => data.ReferenceNo),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("Taxes", string.Empty, (data) => data.TaxValue),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("DiscountTotalGrossPrice", string.Empty, (data) => data.Price),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("ListUnitNetPrice", string.Empty, (data) => data.NetPrice),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("ListTotalNetPrice", string.Empty, (data) => data.NetPriceTotal),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("DiscountUnitNetPrice", string.Empty, (data) => data.DiscountUnitNetPrice),
                                               new DynamicNumberConverterField<ts_DataOrderPos>("DiscountTotalNetPrice", string.Empty, (data) => data.DiscountTotalNetPrice)
                                           };
            // ToDictionary throws on keys that are equal when case is ignored, and in a static
            // constructor that makes the type unusable; any new field name must therefore be
            // unique regardless of case.
            FieldsLookup = fields.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);
            
            // Prepare direct sub converter list
            var sub = new List<Func<ts_DataOrderPos, IConverter>>();
            sub.Add(data =>
            {
                // Only travel-expense orders get sub-fields; all other order types get an
                // EmptyConverter.
                if (data.Order.OrderType != OrderType.TravelExpense)
                {
                    return new Core.FieldConverter.EmptyConverter();
                }

                // Retrieve settings for travel costs
                var sv = Dependency.Resolve<IOrderService>();
                // The settings are parsed from the position's own XML for its order type, and the
                // "as" cast yields null instead of throwing when the result is not travel-expense
                // settings.
                var trsett = sv.GetOrderPosSettings(data.Order.OrderType, data.XmlSettings) as TravelExpensePositionSettings;

                return new TravelPositionConverter(trsett);
            });

            DirectSubConverterList = sub;
        }


        public OrderPositionConverter(ts_DataOrderPos data) : base(data)
        {
        }

        /// <summary>
        /// The IList overload is the better match for list arguments, so they bind here rather than
        /// to the IEnumerable overload.
        /// </summary>
        public OrderPositionConverter([CanBeNull] IList<ts_DataOrderPos> data)
            : base(data)
        {
        }

        public OrderPositionConverter([CanBeNull] IEnumerable<ts_DataOrderPos> data)
            : base(data)
        {
        }

        /// <summary>
        /// Field names in this converter are qualified with this prefix, for example
        /// "OrderPosition.Quantity".
        /// </summary>
        public override string FieldNamePrefix
        {
            get
            {
                return "OrderPosition.";
            }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                return FieldsLookup;
            }
        }

        protected override List<Func<ts_DataOrderPos, IConverter>> DirectSubConverter
        {
            get
            {
                return DirectSubConverterList;
            }
        }
    }
}
