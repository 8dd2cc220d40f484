using System;
using System.Globalization;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// A column whose value the caller computes from the row object (getValue) and writes back (setValue; no
    /// editing without it); with LookupConfigurationData the value is one of the lookup's values.
    /// </summary>
    public class UnboundGridColumn : GridColumn
    {
        private readonly Func<object, object> m_getValue;
        private readonly Action<object, object> m_setValue;

        public UnboundGridColumn(string name, string caption, Type dataType, Func<object, object> getValue, Action<object, object> setValue)
            : base(name, caption, dataType)
        {
            m_getValue = getValue;
            m_setValue = setValue;
            AllowEditing = setValue != null;
        }

        public GridColumnLookupConfiguration LookupConfigurationData { get; set; }

        public override string GetText(object item)
        {
            object value = m_getValue == null ? null : m_getValue(item);
            if (value == null)
                return string.Empty;
            IFormattable formattable = value as IFormattable;
            return formattable != null && !string.IsNullOrEmpty(Format) ? formattable.ToString(Format, CultureInfo.CurrentCulture) : value.ToString();
        }

        public override void SetText(object item, string text)
        {
            if (m_setValue == null)
                return;
            object value;
            if (LookupConfigurationData != null)
            {
                object values = LookupConfigurationData.DynamicDataSource != null ? LookupConfigurationData.DynamicDataSource(item) : LookupConfigurationData.DataSource;
                value = ((System.Collections.IEnumerable)values ?? new object[0]).Cast<object>().FirstOrDefault(v => string.Equals(v.ToString(), text, StringComparison.CurrentCultureIgnoreCase));
                if (value == null && !string.IsNullOrEmpty(text))
                    return;
            }
            else
            {
                Type type = Nullable.GetUnderlyingType(DataType) ?? DataType;
                value = string.IsNullOrEmpty(text) ? null : Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
            }
            m_setValue(item, value);
        }
    }
}
