/*
 * Exposes a currency record under "Currency.": its name as text and its default rate as a number.
 * Both come from a static, case-insensitive table shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.Payment
{
    /// <summary>The fields of a currency under "Currency.": its name and default rate.</summary>
    public class CurrencyConverter : ConverterBase<ts_DataCurrency>
    {
        /// <summary>
        /// Both fields accept a missing currency: the name becomes null and the rate 0.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> FieldsLookup = new IConverterField[]
        {
            new DynamicConverterField<ts_DataCurrency>("Name", string.Empty, (data, sett, dict) => data == null ? null : data.CurrencyName),
            new DynamicNumberConverterField<ts_DataCurrency>("DefaultRate", string.Empty, data => data == null ? 0 : data.DefaultCurrencyRate)
        }.ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);

        public CurrencyConverter(ts_DataCurrency data) : base(data)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "Currency."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return FieldsLookup; }
        }
    }
}
