using System;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A number field, written in the field's format or else the default format, in the current culture.</summary>
    public class DynamicNumberConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, double> m_getValue;
        private readonly string m_defaultFormat;

        public DynamicNumberConverterField(string name, Func<T, double> getValue, string defaultFormat)
            : base(name, string.Empty)
        {
            m_getValue = getValue;
            m_defaultFormat = defaultFormat;
        }

        public override string GetValue(T data, IConverterFieldSetting setting)
        {
            string format = setting == null || string.IsNullOrEmpty(setting.Pattern) ? m_defaultFormat : setting.Pattern;
            return m_getValue(data).ToString(format);
        }
    }
}
