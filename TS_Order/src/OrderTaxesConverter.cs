/*
 * Builds the field set that lets a converter read tax positions. A static constructor creates
 * three fields once: the net price sum, the tax name and the tax values. It keys them by name,
 * ignoring case. Every instance, whether built from one position or a collection, returns that
 * same table and the fixed prefix through its overrides.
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

    /// <summary>
    /// Exposes the sums of one tax rate under the "Tax." prefix.
    /// </summary>
    public class OrderTaxesConverter : Core.FieldConverter.ConverterBase<TaxPositions>
    {
        /// <summary>
        /// Shared by all instances and matched ignoring case; names must stay unique ignoring case
        /// or type initialisation fails.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup;

        static OrderTaxesConverter()
        {
            // TaxName gives an empty string when a position has no Taxe, rather than failing on
            // the null.
            IConverterField[] fields = new IConverterField[]
                                           {
                                               new DynamicNumberConverterField<TaxPositions>("Sum", string.Empty, t => t.SumNetPrice),
                                               new DynamicConverterField<TaxPositions>("TaxName", string.Empty, (t, sett, dict) => t.Taxe != null ? t.Taxe.Name : string.Empty),
                                               new DynamicNumberConverterField<TaxPositions>("TaxValues", string.Empty, t => t.TaxValues)
                                           };
            // The comparer makes a lookup of "sum" or "SUM" find the Sum field.
            FieldsLookup = fields.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);
        }

        public OrderTaxesConverter(TaxPositions data) : base(data)
        {
        }

        public OrderTaxesConverter([CanBeNull] IList<TaxPositions> data)
            : base(data)
        {
        }

        public OrderTaxesConverter([CanBeNull] IEnumerable<TaxPositions> data)
            : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get
            {
                return "Tax.";
            }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get
            {
                // The shared dictionary itself is returned, so any change made through it is seen
                // by every instance.
                return FieldsLookup;
            }
        }
    }
}
