using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose value is one of the lookup's values, edited by its text.</summary>
    public class LookupGridColumn : GridColumn
    {
        private readonly GridColumnLookupConfiguration m_configuration;

        public LookupGridColumn(string name, string caption, Type dataType, int width, GridColumnLookupConfiguration configuration)
            : base(name, caption, dataType, width)
        {
            m_configuration = configuration;
        }

        public override string GetText(object item)
        {
            return m_configuration.GetText(item, GetValue(item));
        }

        /// <summary>Writes the value whose text is the edited one (or, with AutoComplete, begins with it); an unknown text changes nothing.</summary>
        public override void SetText(object item, string text)
        {
            object value;
            if (m_configuration.TryGetValue(item, text, out value))
                GetProperty(item).SetValue(item, value);
        }
    }
}
