/*
 * Exposes a time-sheet model with one field listing hours per cost unit, and a "contract." branch
 * that hands the model's contract to a contract converter. The sums come from a function the model
 * carries. That function is called each time the field is read, and its values are divided by 60
 * for display.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.Rapport
{
    /// <summary>The fields of the texts of a time sheet: the hours per cost unit, and the contract's fields under "contract.".</summary>
    public class RapportInfomationConverter : ConverterBase<RapportConverterModel>
    {
        /// <summary>
        /// Built without a comparer, so "costunitsums" matches only in this exact case.
        /// </summary>
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
            {
                new DynamicConverterField<RapportConverterModel>("costunitsums", "The hours per cost unit, one line each", (data, settings) => CostUnitSums(data)),
            }.ToDictionary(f => f.Name);

        private static readonly Dictionary<string, Func<RapportConverterModel, IConverter>> s_subConverter = new Dictionary<string, Func<RapportConverterModel, IConverter>>
            {
                { "contract.", data => new ContractConverter(data.Contract) }
            };

        public RapportInfomationConverter(RapportConverterModel model) : base(model)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "Rapport"; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return s_fields; }
        }

        public override Dictionary<string, Func<RapportConverterModel, IConverter>> SubConverter
        {
            get { return s_subConverter; }
        }

        private static string CostUnitSums(RapportConverterModel data)
        {
            // A model without the function gives an empty text instead of failing.
            if (data.CostUnitSumsFunc == null)
                return string.Empty;
            // Each pair goes on its own line as the key and the value divided by 60 with two
            // decimals, using the current culture. A value of 90 for "A100" gives "A100: 1.50".
            return string.Join(Environment.NewLine, data.CostUnitSumsFunc().Select(s => string.Format(CultureInfo.CurrentCulture, "{0}: {1:0.00}", s.Key, s.Value / 60.0)));
        }
    }
}
