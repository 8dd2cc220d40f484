using System;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A text field whose value a function gives from the data and the field's settings (null gives no text).</summary>
    public class DynamicConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, IConverterFieldSetting, IDictionary<string, object>, object> m_getValue;

        public DynamicConverterField(string name, Func<T, IConverterFieldSetting, string> getValue)
            : this(name, string.Empty, getValue)
        {
        }

        public DynamicConverterField(string name, string description, Func<T, IConverterFieldSetting, string> getValue)
            : this(name, description, (data, setting, dictionary) => getValue(data, setting))
        {
        }

        /// <summary>A field whose function also reads the values the fields of the converter share.</summary>
        public DynamicConverterField(string name, string description, Func<T, IConverterFieldSetting, IDictionary<string, object>, object> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            object value = m_getValue(data, parameter, settingsDictionary);
            return value == null ? null : value.ToString();
        }
    }
}
