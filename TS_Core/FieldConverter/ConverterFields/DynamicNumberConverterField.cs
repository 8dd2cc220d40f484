/*
 * Reads a number through the given function and formats it with the caller's pattern. When there
 * is none, it uses a default format fixed at construction.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A number field, written in the field's format or else the default format (two decimals unless given), in the current culture.</summary>
    public class DynamicNumberConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, double> m_getValue;
        private readonly string m_defaultFormat;

        /// <summary>
        /// Takes the default format explicitly and leaves the description empty.
        /// </summary>
        public DynamicNumberConverterField(string name, Func<T, double> getValue, string defaultFormat)
            : base(name, string.Empty)
        {
            m_getValue = getValue;
            m_defaultFormat = defaultFormat;
        }

        public DynamicNumberConverterField(string name, string description, Func<T, double> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
            // Two fixed decimals: 3 gives "3.00", and 2.5 gives "2.50".
            m_defaultFormat = "0.00";
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            // No provider is given, so the decimal separator follows the current culture. A null
            // from GetPattern selects the default format.
            return m_getValue(data).ToString(GetPattern(parameter) ?? m_defaultFormat);
        }
    }
}
