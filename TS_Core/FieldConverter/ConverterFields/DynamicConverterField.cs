using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A field whose text a function gives for the data (null gives an empty text).</summary>
    public class DynamicConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, IConverterFieldSetting, IDictionary<string, object>, object> m_getValue;

        public DynamicConverterField(string name, Func<T, IConverterFieldSetting, object> getValue)
            : this(name, string.Empty, (data, setting, dictionary) => getValue(data, setting))
        {
        }

        public DynamicConverterField(string name, string description, Func<T, IConverterFieldSetting, IDictionary<string, object>, object> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            object value = m_getValue(data, parameter, settingsDictionary);
            return value == null ? string.Empty : value.ToString();
        }
    }
}
