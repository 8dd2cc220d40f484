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

        /// <summary>Writes the value whose text is the edited one (or, with AutoComplete, begins with it); an unknown text changes nothing.</summary>
        public override void SetText(object item, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                if (m_configuration.AllowNull)
                    GetProperty(item).SetValue(item, null);
                return;
            }
            var values = m_configuration.DataSource.Cast<object>().ToList();
            object value = values.FirstOrDefault(v => string.Equals(v.ToString(), text, StringComparison.CurrentCultureIgnoreCase))
                ?? (m_configuration.AutoComplete ? values.FirstOrDefault(v => v.ToString().StartsWith(text, true, CultureInfo.CurrentCulture)) : null);
            if (value != null)
                GetProperty(item).SetValue(item, value);
        }
    }
}
