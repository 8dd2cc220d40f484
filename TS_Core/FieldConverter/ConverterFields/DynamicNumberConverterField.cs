using System;
using System.Collections.Generic;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A number field, formatted with the caller's pattern or with two decimals.</summary>
    public class DynamicNumberConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, double> m_getValue;

        public DynamicNumberConverterField(string name, string description, Func<T, double> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, IConverterFieldSetting parameter, IDictionary<string, object> settingsDictionary)
        {
            return m_getValue(data).ToString(GetPattern(settingsDictionary) ?? "0.00");
        }
    }
}
