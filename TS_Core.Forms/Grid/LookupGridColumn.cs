using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column whose value is chosen from a list (see <see cref="GridColumnLookupConfiguration"/>), or typed as a choice's text.</summary>
    public class LookupGridColumn : GridColumn
    {
        public LookupGridColumn(string name, string caption, Type dataType, int width, GridColumnLookupConfiguration configuration)
            : base(name, caption, dataType, width)
        {
            Configuration = configuration;
        }

        public GridColumnLookupConfiguration Configuration { get; private set; }

        /// <summary>The choices for the row's object.</summary>
        public IList GetChoices(object data)
        {
            object source = Configuration.DynamicDataSource != null ? Configuration.DynamicDataSource(data) : Configuration.DataSource;
            return source as IList ?? (source as IEnumerable ?? new object[0]).Cast<object>().ToList();
        }

        /// <summary>The text a choice is shown with.</summary>
        public string GetText(object choice)
        {
            if (choice == null)
            {
                return string.Empty;
            }
            PropertyDescriptor property = string.IsNullOrEmpty(Configuration.DisplayMember) ? null : TypeDescriptor.GetProperties(choice)[Configuration.DisplayMember];
            return Convert.ToString(property == null ? choice : property.GetValue(choice));
        }

        public override object GetValue(object data)
        {
            return GetText(base.GetValue(data));
        }

        /// <summary>
        /// Writes the chosen value; a typed text writes the choice whose text it is (or, with AutoComplete,
        /// begins with it), an empty one null where AllowNull; an unknown text changes nothing.
        /// </summary>
        public override void SetValue(object data, object value)
        {
            string text = value as string;
            if (value != null && text == null)
            {
                base.SetValue(data, value);
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                if (Configuration.AllowNull)
                    base.SetValue(data, null);
                return;
            }
            var choices = GetChoices(data).Cast<object>().Where(c => c != null).ToList();
            object choice = choices.FirstOrDefault(c => string.Equals(GetText(c), text, StringComparison.CurrentCultureIgnoreCase))
                ?? (Configuration.AutoComplete ? choices.FirstOrDefault(c => GetText(c).StartsWith(text, true, CultureInfo.CurrentCulture)) : null);
            if (choice != null)
                base.SetValue(data, choice);
        }
    }
}
