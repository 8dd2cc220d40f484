using System;
using System.Globalization;

namespace Jalbeno.Core.Export
{
    /// <summary>A field whose value a function takes from the row; a formattable value is written in the field's format and culture.</summary>
    public abstract class DynamicExportField<T, TValue> : IExportField<T>
    {
        private readonly Func<T, TValue> m_getValue;

        protected DynamicExportField(Func<T, TValue> getValue)
        {
            m_getValue = getValue;
        }

        public abstract string ExportFieldId { get; }

        public abstract string DisplayName { get; }

        public virtual string GetValue(T data, string format, CultureInfo culture)
        {
            object value = m_getValue(data);
            if (value == null)
                return string.Empty;
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(string.IsNullOrEmpty(format) ? null : format, culture) : value.ToString();
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
