/*
 * Reads a nullable date through the given function and formats it with the caller's pattern. When
 * there is none, it falls back to the format fixed at construction.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A date field, formatted with the caller's pattern or the field's format (no date gives an empty text).</summary>
    public class DynamicDateTimeConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, DateTime?> m_getValue;
        private readonly string m_format;

        /// <summary>
        /// Defaults to the "g" format, which is the short date followed by the short time.
        /// </summary>
        public DynamicDateTimeConverterField(string name, Func<T, DateTime?> getValue)
            : this(name, string.Empty, getValue, "g")
        {
        }

        public DynamicDateTimeConverterField(string name, string description, Func<T, DateTime?> getValue, string format)
            : base(name, description)
        {
            m_getValue = getValue;
            m_format = format;
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            DateTime? value = m_getValue(data);
            // A null date gives empty text before any pattern is used. A null from GetPattern
            // selects m_format. No provider is given, so the current culture applies.
            return value == null ? string.Empty : value.Value.ToString(GetPattern(parameter) ?? m_format);
        }
    }
}
