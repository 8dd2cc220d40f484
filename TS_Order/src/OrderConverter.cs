/*
 * Describes an order record to a field-conversion framework by overriding members of
 * ConverterBase. It supplies the "Order." prefix and a case-insensitive table of the order's own
 * fields. It also supplies sub-converters keyed by prefixes such as "Supplier." for related
 * records, and one more sub-converter for computed sums. Named child converters cover the order's
 * positions, taxes and travelers. The field table, the prefix table and the sums list are static
 * and shared by every instance; only the child converter dictionary is built per call and reads
 * CurrentItem lazily.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter;
using Jalbeno.Core.FieldConverter.Converter.ByType.Types;
using Jalbeno.Core.FieldConverter.Converter.Payment;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Budget;
using Jalbeno.Framework.Converter.Interfaces;
using Jalbeno.Order.Converter;
using Jalbeno.Order.Properties;
using Jalbeno.Framework.Annotations;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Core.FieldConverter.Converter.Contact;
using Jalbeno.DataClasses.Security;
using Jalbeno.DataClasses.Global;

#endregion

namespace Jalbeno.Order
{
    /// <summary>
    /// Binds the base converter to ts_DataOrder, so every lambda below receives an order instance
    /// as its data argument.
    /// </summary>
    public class OrderConverter : ConverterBase<ts_DataOrder>
    {
        #region Fields

        /// <summary>
        /// Field table built once per type; ToDictionary with StringComparer.OrdinalIgnoreCase
        /// makes lookups ignore case, so "orderdate" finds the OrderDate entry, and two entries
        /// whose names differ only by case would make ToDictionary throw during type
        /// initialization. The public key "DelivaryDate" reads DelivaryUntilDate, and both date
        /// fields pass the standard "d" short date format. Supplieraddress yields an empty string
        /// instead of reading Adresse when the order has no supplier.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup =
            new IConverterField[]
                {
                    new DynamicConverterField<ts_DataOrder>(
                        "OrderNumber",
                        Resources.OrderConverter_OrderNumber_Description,
                        (data, sett, dict) => data.OrderNumber
                        ),
                    new DynamicDateTimeConverterField<ts_DataOrder>(
                        "OrderDate",
                        Resources.OrderConverter_OrderDate_Description,
                        data => data.OrderDate,
                        "d"
                        ),
                    new DynamicDateTimeConverterField<ts_DataOrder>(
                        "DelivaryDate",
                        Resources.OrderConverter_DelivaryDate_Description,
                        data => data.DelivaryUntilDate,
                        "d"
                        ),
                    new DynamicConverterField<ts_DataOrder>(
                        "DeliveryAddress",
                        Resources.OrderConverter_DelivaryAddress_Description,
                        (data, sett, dict) => data.DeliveryAddress
                        ),
                    new DynamicConverterField<ts_DataOrder>(
                        "Note",
                        Resources.OrderConverter_Note_Description,
                        (data, sett, dict) => data.Note
                        ),
                    new DynamicConverterField<ts_DataOrder>(
                        "InternalNote",
                        Resources.OrderConverter_InternalNote_Description,
                        (data, sett, dict) => data.InternalNote
                        ),
                    new DynamicConverterField<ts_DataOrder>(
                        "CallOfTender",
                        Resources.OrderConverter_CallOfTender_Description,
                        (data, sett, dict) => data.CallOfTender
                        ),
                    new DynamicEnumConverterField<ts_DataOrder>(
                        "DeliveryStatus",
                        Resources.OrderConverter_OrderStatus_Description,
                        data => data.DeliveryStatus
                        )
                    ,
                    new DynamicEnumConverterField<ts_DataOrder>(
                        "PaymentStatus",
                        Resources.OrderConverter_OrderStatus_Description,
                        data => data.PaymentStatus
                        ),
                    new DynamicConverterField<ts_DataOrder>(
                        "ApprovalStatus",
                        Resources.OrderConverter_ApprovalStatus_Description,
                        (data, sett, dict) => data.OrderApprovalStatus.Name
                        ),
                    new DynamicNumberConverterField<ts_DataOrder>(
                        "CurrencyRate",
                        Resources.OrderConverter_CurrencyRate_Description,
                        data => data.CurrencyRate
                        ),new DynamicConverterField<ts_DataOrder>(
                        "ConditionsOfPayment",
                        Resources.OrderConverter_ConditionsOfPayment_Description,
                        (data, sett, dict) => data.ConditionsOfPayment
                        ),new DynamicConverterField<ts_DataOrder>(
                        "Supplieraddress",
                        Resources.OrderConverter_Supplieraddress_Description,
                        (data, sett, dict) => data.Supplier != null ? data.Supplier.Adresse : string.Empty
                        ),new DynamicNumberConverterField<ts_DataOrder>(
                        "DiscountPercent",
                        Resources.OrderConverter_DiscountPercent_Description,
                        data => data.DiscountPercent
                        ),new DynamicNumberConverterField<ts_DataOrder>(
                        "CashDiscountPercent",
                        Resources.OrderConverter_CashDiscountPercent_Description,
                        data => data.CashDiscountPercent
                        ),new DynamicNumberConverterField<ts_DataOrder>(
                        "AccountancyPrintCount",
                        Resources.OrderConverter_AccountancyPrintCount_Description,
                        data => data.AccountancyPrintCount
                        ),new DynamicBoolConverterField<ts_DataOrder>(
                        "InvoiceFollows",
                        Resources.OrderConverter_InvoiceFollows_Description,
                        data => data.InvoiceFollows
                        ),new DynamicConverterField<ts_DataOrder>(
                        "PublicNote",
                        Resources.OrderConverter_PublicNote_Description,
                        (data, sett, dict) => data.PublicNote
                        )

                }.ToDictionary(a => a.Name, a => a, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Maps a field-name prefix, dot included, to a factory for the converter of a related
        /// record. Each factory has three outcomes: a null order gets the typed converter built on
        /// null, a present order with a missing related record gets an EmptyConverter, and
        /// otherwise the typed converter wraps the record. For example, an order whose Supplier is
        /// null yields EmptyConverter for "Supplier.". "BudgetPeriod." goes through order.Budget,
        /// so it is empty when either Budget or its BudgetPeriod is null. "Budget." checks
        /// order.Budget but hands the whole order to OrderBudgetConverter.
        /// </summary>
        private static readonly Dictionary<string, Func<ts_DataOrder, IConverter>> SubConverterLookup =
            new Dictionary<string, Func<ts_DataOrder, IConverter>>()
                {
                    {
                        "Currency.",
                        order => order != null
                            ? order.Currency != null
                                ? (IConverter)new CurrencyConverter(order.Currency)
                                : new EmptyConverter()
                            : new CurrencyConverter((ts_DataCurrency)null)
                        }
                        ,
                    {
                        "Supplier.",
                        order => order != null
                            ? order.Supplier != null
                                ? (IConverter)new ContactConverter(order.Supplier)
                                : new EmptyConverter()
                            : new ContactConverter((ts_DataPersonal)null)
                        }
                        ,
                    {
                        "CostCenter.",
                        order => order != null
                            ? order.CostCenter != null
                                ? (IConverter)new CostCenterConverter(order.CostCenter)
                                : new EmptyConverter()
                            : new CostCenterConverter(null)
                        },
                    {
                        "CostUnit.",
                        order => order != null
                            ? order.CostUnit != null
                                ? (IConverter)new CostUnitConverter(order.CostUnit)
                                : new EmptyConverter()
                            : new CostUnitConverter(null)
                        },
                    {
                        "CostType.",
                        order => order != null
                            ? order.CostType != null
                                ? (IConverter)new OrderCostTypeConverter(order.CostType)
                                : new EmptyConverter()
                            : new OrderCostTypeConverter(null)
                        },
                    {
                        "BudgetPeriod.",
                        order => order != null
                            ? (order.Budget != null ?
                                (order.Budget.BudgetPeriod != null)
                                    ? (IConverter)new BudgetPeriodConverter(order.Budget.BudgetPeriod)
                                    : new EmptyConverter() : new EmptyConverter())
                            : new BudgetPeriodConverter(null)
                        },
                    {
                        "BudgetItem.",
                        order => order != null
                            ? order.BudgetItem != null
                                ? (IConverter)new BudgetItemConverter(order.BudgetItem)
                                : new EmptyConverter()
                            : new BudgetItemConverter((ts_DataBudgetItem)null)},
                    {
                        "Creator.",
                        order => order != null
                            ? order.UserCreate != null
                                ? (IConverter)new UserConverter(order.UserCreate)
                                : new EmptyConverter()
                            : new UserConverter((ts_DataUser)null)
                        },
                    {
                        "CashFund.",
                        (order) => order != null
                            ? order.CashFund != null
                            ? new CashFundConverter(order.CashFund)
                            : (IConverter)new EmptyConverter()
                            : new CashFundConverter(null)
                        },
                    {
                        "Budget.",
                        (order) => order != null
                            ? order.Budget != null ? new OrderBudgetConverter(order) : (IConverter)new EmptyConverter()
                            : new OrderBudgetConverter(null)
                        }

                };

        /// <summary>
        /// Factories whose converters are tied to the order without a prefix of their own. The sums
        /// converter gets an OrderPriceCalculator built from the order, or null when the order
        /// itself is null, so no calculator is constructed without data.
        /// </summary>
        private static readonly List<Func<ts_DataOrder, IConverter>> DirectSubConverterList =
            new List<Func<ts_DataOrder, IConverter>>
                {
                    (data) => data == null ? new OrderSumsConverter(null) : new OrderSumsConverter(new OrderPriceCalculator(data))
                };

        #endregion







        /// <summary>
        /// Wraps a single order; all storage of the data is left to the base constructor.
        /// </summary>
        public OrderConverter(ts_DataOrder data)
            : base(data)
        {
        }

        /// <summary>
        /// Accepts a list of orders, annotated as possibly null, and passes it to the base
        /// unchanged.
        /// </summary>
        public OrderConverter([CanBeNull]IList<ts_DataOrder> data)
            : base(data)
        {
        }

        /// <summary>
        /// Same as the list overload for any enumerable sequence of orders, also annotated as
        /// possibly null.
        /// </summary>
        public OrderConverter([CanBeNull]IEnumerable<ts_DataOrder> data)
            : base(data)
        {
        }





        /// <summary>
        /// Prefix that marks this converter's fields; it ends with a dot like the sub-converter
        /// keys.
        /// </summary>
        public override string FieldNamePrefix
        {
            // Returns a constant, so the prefix does not depend on the wrapped data.
            get { return "Order."; }
        }

        /// <summary>
        /// Exposes the static case-insensitive field table defined above.
        /// </summary>
        public override Dictionary<string, IConverterField> Fields
        {
            // Returns the shared instance rather than a copy, so changing the returned dictionary
            // would affect every OrderConverter.
            get { return FieldsLookup; }
        }




        /// <summary>
        /// Builds a new dictionary of named child converters on each call. The lambdas only run
        /// when a caller invokes them, and each reads CurrentItem at that moment, not when the
        /// dictionary is created.
        /// </summary>
        public override IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            // "OrderEntries" passes every position, while "OrderPositions", "OrderCustoms" and
            // "OrderFreight" keep only positions of type Normal, Customs and Freight, copied into
            // new lists by ToList. "Taxes" creates its own OrderPriceCalculator from the current
            // order, separate from the one the sums converter builds, and passes its
            // TaxPositionList.
            return new Dictionary<string, Func<IConverter>>()
                       {
                           { "OrderEntries", () => new OrderPositionConverter(CurrentItem.OrderPositions) },
                           { "OrderPositions", () => new OrderPositionConverter(CurrentItem.OrderPositions.Where(p=>p.PositionType == ts_DataOrderPos.PositionTypes.Normal).ToList())},
                            { "OrderCustoms", () => new OrderPositionConverter(CurrentItem.OrderPositions .Where(p=>p.PositionType == ts_DataOrderPos.PositionTypes.Customs).ToList())},
                            { "OrderFreight", () => new OrderPositionConverter(CurrentItem.OrderPositions .Where(p=>p.PositionType == ts_DataOrderPos.PositionTypes.Freight).ToList()) },
                           { "Taxes", () => new OrderTaxesConverter(new OrderPriceCalculator(CurrentItem).TaxPositionList) },
                           {"Travelers", ()=> new TravelerConverter(CurrentItem.Travelers)}
                       };
        }

        /// <summary>
        /// Exposes the static prefix-to-factory table for related records.
        /// </summary>
        public override Dictionary<string, Func<ts_DataOrder, IConverter>> SubConverter
        {
            // Returns the shared dictionary, so all instances see the same prefixes and factories.
            get { return SubConverterLookup; }
        }


        /// <summary>
        /// Exposes the prefix-less factory list, which currently holds only the sums converter.
        /// </summary>
        protected override List<Func<ts_DataOrder, IConverter>> DirectSubConverter
        {
            // Returns the shared static list, so adding a factory here would affect every
            // instance.
            get { return DirectSubConverterList; }
        }
    }
}
