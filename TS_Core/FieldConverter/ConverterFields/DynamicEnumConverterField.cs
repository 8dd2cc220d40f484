/*
 * Reads an enum value through the given function and renders it with the TypeDescriptor converter
 * of its runtime type, so an enum with its own converter can supply display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>An enum field: the display text its type converter gives the value (the name without one).</summary>
    public class DynamicEnumConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, Enum> m_getValue;

        public DynamicEnumConverterField(string name, string description, Func<T, Enum> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            Enum value = m_getValue(data);
            // The runtime type is used rather than Enum, so the converter of the concrete enum
            // applies. A null value gives empty text, and caller patterns are ignored.
            return value == null ? string.Empty : TypeDescriptor.GetConverter(value.GetType()).ConvertToString(value);
        }
    }
}
