using System;
using Jalbeno.Framework.Converter.Interfaces;

namespace Jalbeno.Core.FieldConverter.ConverterFields
{
    /// <summary>A text field whose value a function gives from the row and the field's settings.</summary>
    public class DynamicConverterField<T> : ConverterFieldBase<T>
    {
        private readonly Func<T, IConverterFieldSetting, string> m_getValue;

        public DynamicConverterField(string name, Func<T, IConverterFieldSetting, string> getValue)
            : this(name, string.Empty, getValue)
        {
        }

        public DynamicConverterField(string name, string description, Func<T, IConverterFieldSetting, string> getValue)
            : base(name, description)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, IConverterFieldSetting setting)
        {
            return m_getValue(data, setting);
        }
    }
}
