/*
 * Evaluates the text after "expression." as an arithmetic expression with DataTable.Compute and
 * writes the result as a number. It declares no fields: the value comes from the overridden
 * InternalGetValue, which works on the field name itself rather than on any data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.Converter
{
    /// <summary>
    /// Computes the arithmetic expression that is the field's name ("expression.2*3"), one record. Merged
    /// last, after the merge fields nested in the expression have put their values in it.
    /// </summary>
    public class ExpressionConverter : ConverterBase<object>
    {
        private static readonly Dictionary<string, IConverterField> s_fields = new Dictionary<string, IConverterField>();

        /// <summary>
        /// The wrapped object is never read.
        /// </summary>
        public ExpressionConverter() : base(new object())
        {
        }

        public override string FieldNamePrefix
        {
            get { return "expression."; }
        }

        public override Dictionary<string, IConverterField> Fields
        {
            get { return s_fields; }
        }

        protected override bool InternalGetValue(object data, string fieldName, out string fieldValue, string pattern, object parameters)
        {
            fieldValue = string.Empty;
            // Strips the prefix ignoring case, so "Expression.2*3" gives "2*3". A name without the
            // prefix is evaluated whole.
            string expression = fieldName.StartsWith(FieldNamePrefix, StringComparison.OrdinalIgnoreCase) ? fieldName.Substring(FieldNamePrefix.Length) : fieldName;
            object result;
            try
            {
                // The invariant locale makes the dot the decimal separator whatever the user's
                // culture, so "1.5*2" computes 3. The empty filter applies no row filter.
                result = new DataTable { Locale = CultureInfo.InvariantCulture }.Compute(expression, string.Empty);
            }
            catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException)
            {
                // A malformed expression, or one that cannot be evaluated, yields false with an
                // empty value. Other exceptions propagate.
                return false;
            }
            // Formats in the current culture, by default with "0.##": 10/4 gives 2.5, 2/3 gives
            // 0.67, and 6 gives 6.
            fieldValue = Convert.ToDouble(result, CultureInfo.InvariantCulture).ToString(string.IsNullOrEmpty(pattern) ? "0.##" : pattern, CultureInfo.CurrentCulture);
            return true;
        }
    }
}
