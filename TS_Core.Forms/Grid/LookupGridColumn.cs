using System;
using System.Globalization;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose value is one of the lookup's values, edited by its text.</summary>
    public class LookupGridColumn : GridColumn
    {
        private readonly GridColumnLookupConfiguration m_configuration;

        public LookupGridColumn(string name, string caption, Type dataType, int width, GridColumnLookupConfiguration configuration)
            : base(name, caption, dataType)
        {
            Width = width;
            m_configuration = configuration;
        }

        /// <summary>The values offered for the row object.</summary>
        protected System.Collections.Generic.List<object> Values(object item)
        {
            object values = m_configuration.DynamicDataSource != null ? m_configuration.DynamicDataSource(item) : m_configuration.DataSource;
            return ((System.Collections.IEnumerable)values ?? new object[0]).Cast<object>().ToList();
        }

        /// <summary>The text of the value: its DisplayMember, else its text.</summary>
        public override string GetText(object item)
        {
            object value = GetValue(item);
            if (value == null || string.IsNullOrEmpty(m_configuration.DisplayMember))
                return base.GetText(item);
            var property = System.ComponentModel.TypeDescriptor.GetProperties(value).Find(m_configuration.DisplayMember, true);
            return property == null ? value.ToString() : Convert.ToString(property.GetValue(value));
        }

        /// <summary>Writes the value whose text is the edited one (or, with AutoComplete, begins with it); an unknown text changes nothing.</summary>
        public override void SetText(object item, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                if (m_configuration.AllowNull)
                    GetProperty(item).SetValue(item, null);
                return;
            }
            var values = Values(item);
            object value = values.FirstOrDefault(v => string.Equals(v.ToString(), text, StringComparison.CurrentCultureIgnoreCase))
                ?? (m_configuration.AutoComplete ? values.FirstOrDefault(v => v.ToString().StartsWith(text, true, CultureInfo.CurrentCulture)) : null);
            if (value != null)
                GetProperty(item).SetValue(item, value);
        }
    }
}
