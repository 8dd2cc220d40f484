/*
 * Turns a list of seasons into records under "seasonsdata." with a name, start and end dates, and
 * a formula result chosen by the field's parameters. For the result, GetResult reads the item
 * name, period and option from the FieldConverterParameters passed in as settings and looks the
 * item up in the season's FormulaResults. It then picks the overall value, one period's value or
 * the forward value. Dates use the pattern that ContractConverter.Pattern derives from the same
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalbeno.Core.FieldConverter.Converter.Contract;
using Jalbeno.Core.FieldConverter.ConverterFields;
using Jalbeno.Framework.Aspose;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter.Formulas
{
    /// <summary>
    /// The seasons of a contract data sheet ("seasonsdata."), one record each: the season's name, start and
    /// end, and "formularesult§item_Name" the result of the formula configuration Name; §Period_n gives
    /// the value of the n-th period, §Option_Forward the value carried forward.
    /// </summary>
    public class BalancePeriodCastFormulaResultConverter : ConverterBase<SeasonsData>
    {
        private static readonly Dictionary<string, IConverterField> s_fields = new IConverterField[]
            {
                new DynamicConverterField<SeasonsData>("season", "The name of the season", (data, settings) => data.Season.Name),
                new DynamicConverterField<SeasonsData>("start", "The start of the season", (data, settings) => data.Season.Start.ToString(ContractConverter.Pattern(settings), CultureInfo.CurrentCulture)),
                new DynamicConverterField<SeasonsData>("end", "The end of the season", (data, settings) => data.Season.Ende.ToString(ContractConverter.Pattern(settings), CultureInfo.CurrentCulture)),
                new DynamicConverterField<SeasonsData>("formularesult", "The result of the formula named by §item_", (data, settings) => GetResult(data, settings as FieldConverterParameters))
            }.ToDictionary(f => f.Name, StringComparer.OrdinalIgnoreCase);

        public BalancePeriodCastFormulaResultConverter(IList<SeasonsData> seasons) : base(seasons)
        {
        }

        public override string FieldNamePrefix
        {
            get { return "seasonsdata."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return s_fields; }
        }

        private static string GetResult(SeasonsData data, FieldConverterParameters parameters)
        {
            FormulaResult result;
            // Empty when there are no parameters, no item name, or no result under that name. The
            // item is matched by however FormulaResults compares its keys.
            if (parameters == null || string.IsNullOrEmpty(parameters.Item) || !data.FormulaResults.TryGetValue(parameters.Item, out result))
                return string.Empty;

            string value;
            // The overall value is the default. Period wins over Option when both are given.
            double number = result.Value;
            int period;
            // The period is parsed in the current culture, and a value that is not an integer
            // falls through to the Option check. For example, Period "3" with PeriodValues {1: 10,
            // 3: 42.5} gives 42.5.
            if (parameters.Parameters.TryGetValue("Period", out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out period))
            {
                // A parsed period missing from PeriodValues gives empty text, not the overall
                // value: Period "5" in the example above gives empty.
                if (!result.PeriodValues.TryGetValue(period, out number))
                    return string.Empty;
            }
            else if (parameters.Parameters.TryGetValue("Option", out value) && string.Equals(value, "Forward", StringComparison.OrdinalIgnoreCase))
            {
                // Any other Option value keeps the overall value.
                number = result.Forward;
            }
            // The default "0.##" in the current culture turns 1234.567 into "1234.57" and 3.0 into
            // "3".
            return number.ToString(string.IsNullOrEmpty(parameters.Format) ? "0.##" : parameters.Format, CultureInfo.CurrentCulture);
        }
    }
}
