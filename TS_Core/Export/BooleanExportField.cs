using System;
using System.Globalization;

namespace Jalbeno.Core.Export
{
    /// <summary>A yes/no field: the format "yes;no" gives the two texts, without a format it is written as 1 or 0.</summary>
    public abstract class BooleanExportField<T> : DynamicExportField<T, bool>
    {
        private readonly Func<T, bool> m_getValue;

        protected BooleanExportField(Func<T, bool> getValue)
            : base(getValue)
        {
            m_getValue = getValue;
        }

        public override string GetValue(T data, string format, CultureInfo culture)
        {
            string[] texts = string.IsNullOrEmpty(format) ? new[] { "1", "0" } : format.Split(';');
            bool value = m_getValue(data);
            return value ? texts[0] : (texts.Length > 1 ? texts[1] : string.Empty);
        }
    }
}
