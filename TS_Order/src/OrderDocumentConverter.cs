/*
 * Maps an order onto the converter framework: fields under the prefix "OrderDocument.", a direct
 * sub-converter that reads the same order, a "Document." sub-converter, and named child converters
 * for the order's lists, all through members that ConverterBase declares and this class overrides.
 * Converters built for a single order share one static, empty field dictionary, while the list
 * constructor gives each instance its own copy holding an IsAccountancyPrint flag. Each child
 * factory filters or derives a list from CurrentItem and returns EmptyConverter when that list is
 * empty, so no factory returns null.
 */
namespace Jalbeno.Order
{
    using System.Collections.Generic;
    using System;

    using Jalbeno.Core;
    using Jalbeno.Core.FieldConverter;
    using Jalbeno.Core.FieldConverter.ConverterFields;
    using Jalbeno.Framework.Annotations;
    using Jalbeno.DataClasses;
    using Jalbeno.DataClasses.Budget;
    using Jalbeno.Framework.Converter.Interfaces;
    using System.Linq;

    public class OrderDocumentConverter : ConverterBase<ts_DataOrder>
    {
        /// <summary>
        /// Holds no entries, so converters built for a single order expose no fields of their own.
        /// It is shared by all such instances.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new Dictionary<string, IConverterField>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Points at the shared static unless the list constructor replaces it. Adding to it while
        /// it still points there would change the fields of every single-order converter.
        /// </summary>
        private readonly Dictionary<string, IConverterField> m_fields = FieldsLookup;

        /// <summary>
        /// The only direct sub-converter, an OrderConverter over the same order. In the null branch
        /// the cast fixes which OrderConverter constructor receives the null.
        /// </summary>
        private static readonly List<Func<ts_DataOrder, IConverter>> DirectSubConverterList = new List<Func<ts_DataOrder, IConverter>>
        {
            data => data == null ? new OrderConverter((ts_DataOrder)null) : (IConverter)new OrderConverter(data)
        };

        /// <summary>
        /// The factory ignores the order it is given and wraps a new CommonDocumentData each time,
        /// so fields under "Document." are not taken from that order.
        /// </summary>
        private static readonly Dictionary<string, Func<ts_DataOrder, IConverter>> SubConverterLookup = new Dictionary<string, Func<ts_DataOrder, IConverter>>(StringComparer.OrdinalIgnoreCase)
        {
            { "Document.", data => new CommonDocumentDataConverter(new CommonDocumentData()) },
        };


        /// <summary>
        /// This constructor registers no IsAccountancyPrint entry.
        /// </summary>
        public OrderDocumentConverter(ts_DataOrder data)
            : base(data)
        {
        }

        public OrderDocumentConverter([CanBeNull] IEnumerable<ts_DataOrder> data, bool isAccountancyPrint) : base(data)
        {
            // Each list-based converter keeps its own copy of the fields, so the flag belongs to
            // this instance only.
            m_fields = new Dictionary<string, IConverterField>(FieldsLookup, StringComparer.OrdinalIgnoreCase);
            // Add throws on a duplicate key, but the copied static lookup is empty, so this entry
            // is always new. The lambda ignores the order and returns the flag captured here. For
            // example, a converter built with true reports true for every order in the list.
            m_fields.Add("IsAccountancyPrint", new DynamicBoolConverterField<ts_DataOrder>("IsAccountancyPrint", string.Empty, d => isAccountancyPrint));
        }

        public override string FieldNamePrefix
        {
            get
            {
                return "OrderDocument.";
            }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                return m_fields;
            }
        }

        /// <summary>
        /// List of converters to the associated data object
        /// </summary>
        /// <remarks>
        /// Directly subordinated converters have their own data, which are located within
        /// the same object as the parent ones
        /// </remarks>
        protected override List<Func<ts_DataOrder, IConverter>> DirectSubConverter
        {
            get
            {
                return DirectSubConverterList;
            }
        }

        /// <summary>
        /// Lookup of converters to data objects
        /// </summary>
        /// <remarks>The prefix uses {dataPropertyName}.{FieldNamePrefix}</remarks>
        public override Dictionary<string, Func<ts_DataOrder, IConverter>> SubConverter
        {
            get
            {
                return SubConverterLookup;
            }
        }

        /// <summary>
        /// Returns the collection
        /// </summary>
        /// <returns>Containing the name of the table or the list</returns>
        public override IDictionary<string, Func<IConverter>> GetChildConverter()
        {
            // A new dictionary is built on each call. Its factories run only when invoked and read
            // CurrentItem at that moment, so they see whichever order is current then. Names match
            // ignoring case.
            return new Dictionary<string, Func<IConverter>>(StringComparer.OrdinalIgnoreCase)
            {
                {
                    "OrderEntries",
                    () =>
                    {
                        // Count() enumerates the positions. With none, EmptyConverter stands in,
                        // so the caller still gets a converter.
                        if (CurrentItem.OrderPositions.Count() != 0)
                        {
                            IConverter converter = new OrderPositionConverter(CurrentItem.OrderPositions);
                            return converter;
                        }
                        return new EmptyConverter();
                    }
                },
                {
                    "OrderPositions",
                    () =>
                    {
                        // Only positions of type Normal; "OrderEntries" holds every type.
                        var regularPositions = CurrentItem.OrderPositions.Where(p => p.PositionType == ts_DataOrderPos.PositionTypes.Normal)
                            .ToList();
                        // A Normal-only list with no entries yields EmptyConverter even when the
                        // order has positions of other types.
                        if (regularPositions.Count != 0)
                        {
                            IConverter converter = new OrderPositionConverter(regularPositions);
                            return converter;
                        }
                        return new EmptyConverter();
                    }
                },
                {
                    "OrderCustoms",
                    () =>
                    {
                        // Same filter-then-convert pattern, keeping only Customs positions.
                        var regularPositions = CurrentItem.OrderPositions.Where(p => p.PositionType == ts_DataOrderPos.PositionTypes.Customs)
                            .ToList();
                        if (regularPositions.Count != 0)
                        {
                            IConverter converter = new OrderPositionConverter(regularPositions);
                            return converter;
                        }
                        return new EmptyConverter();
                    }
                },
                {
                    "OrderFreight",
                    () =>
                    {
                        // Same pattern again, keeping only Freight positions.
                        var regularPositions = CurrentItem.OrderPositions.Where(p => p.PositionType == ts_DataOrderPos.PositionTypes.Freight)
                            .ToList();
                        if (regularPositions.Count != 0)
                        {
                            IConverter converter = new OrderPositionConverter(regularPositions);
                            return converter;
                        }
                        return new EmptyConverter();
                    }
                },
                {
                    "Taxes",
                    () =>
                    {
                        // The tax positions come from a new OrderPriceCalculator built over the
                        // current order each time this factory runs.
                        var taxPositionList = new OrderPriceCalculator(CurrentItem).TaxPositionList;

                        if (taxPositionList.Count != 0)
                        {
                            IConverter converter = new OrderTaxesConverter(taxPositionList);
                            return converter;
                        }
                        return new EmptyConverter();
                    }
                },
                {
                    "Travelers",
                    () =>
                    {
                        // Travelers are passed unfiltered. An empty list yields EmptyConverter.
                        if (CurrentItem.Travelers.Count != 0)
                        {
                            IConverter converter = new TravelerConverter(CurrentItem.Travelers);
                            return converter;
                        }
                        return new EmptyConverter();
                    }
                }
            };
        }
    }
}
