using System;
using System.Collections.Generic;
using Jalbeno.Core.FieldConverter.ConverterFields.Base;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A field whose value a function gives from the data and the field's settings.</summary>
    public class DynamicConverterField<T> : ConverterFieldBase<T>
    {
        private readonly string m_name;
        private readonly Func<T, IConverterFieldSetting, string> m_getValue;

        public DynamicConverterField(string name, Func<T, IConverterFieldSetting, string> getValue)
        {
            m_name = name;
            m_getValue = getValue;
        }

        public override string Name
        {
            get { return m_name; }
        }

        public override string Description
        {
            get { return string.Empty; }
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            return m_getValue(data, parameter);
        }
    }
}
