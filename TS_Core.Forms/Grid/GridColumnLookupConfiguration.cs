using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// The values a lookup column offers: DataSource, or what DynamicDataSource gives for the row
    /// object. A value is shown by its DisplayMember (else its text); with ValueMember the column
    /// holds that member of the chosen value.
    /// </summary>
    public class GridColumnLookupConfiguration
    {
        public IEnumerable DataSource { get; set; }

        /// <summary>The values offered for a row object (instead of DataSource).</summary>
        public Func<object, object> DynamicDataSource { get; set; }

        /// <summary>Whether the cell may be emptied.</summary>
        public bool AllowNull { get; set; }

        /// <summary>Whether a typed text picks the value that begins with it.</summary>
        public bool AutoComplete { get; set; }

        public string DisplayMember { get; set; }

        public string ValueMember { get; set; }

        /// <summary>The members shown in the drop-down list, separated by commas.</summary>
        public string ColumnNames { get; set; }

        /// <summary>The widths of the members shown, separated by commas.</summary>
        public string ColumnWidths { get; set; }

        /// <summary>Whether the drop-down list shows several members.</summary>
        public bool MultiColumn { get; set; }

        /// <summary>The values offered for the row object.</summary>
        public IList GetValues(object item)
        {
            object source = DynamicDataSource != null ? DynamicDataSource(item) : DataSource;
            return (source as IEnumerable ?? new object[0]).Cast<object>().ToList();
        }

        /// <summary>The text of the column's value: of the offered value holding it, else of the value itself.</summary>
        public string GetText(object item, object value)
        {
            if (value == null)
                return string.Empty;
            if (!string.IsNullOrEmpty(ValueMember))
            {
                object choice = GetValues(item).Cast<object>().FirstOrDefault(v => Equals(Member(v, ValueMember), value));
                if (choice != null)
                    return Display(choice);
            }
            return Display(value);
        }

        /// <summary>The column's value for the edited text (or, with AutoComplete, the first text beginning with it); false for an unknown text.</summary>
        public bool TryGetValue(object item, string text, out object value)
        {
            value = null;
            if (string.IsNullOrEmpty(text))
                return AllowNull;
            var values = GetValues(item).Cast<object>().ToList();
            object choice = values.FirstOrDefault(v => string.Equals(Display(v), text, StringComparison.CurrentCultureIgnoreCase))
                ?? (AutoComplete ? values.FirstOrDefault(v => Display(v).StartsWith(text, true, CultureInfo.CurrentCulture)) : null);
            if (choice == null)
                return false;
            value = string.IsNullOrEmpty(ValueMember) ? choice : Member(choice, ValueMember);
            return true;
        }

        /// <summary>The value a chosen entry writes: its ValueMember, else the entry itself.</summary>
        public object ValueOf(object choice)
        {
            return string.IsNullOrEmpty(ValueMember) ? choice : Member(choice, ValueMember);
        }

        /// <summary>The text an entry is shown with: its DisplayMember, else its text.</summary>
        public string GetDisplayText(object value)
        {
            return Display(value);
        }

        private string Display(object value)
        {
            object shown = string.IsNullOrEmpty(DisplayMember) ? value : Member(value, DisplayMember);
            return Convert.ToString(shown, CultureInfo.CurrentCulture) ?? string.Empty;
        }

        private static object Member(object value, string member)
        {
            PropertyDescriptor property = value == null ? null : TypeDescriptor.GetProperties(value)[member];
            return property == null ? value : property.GetValue(value);
        }
    }
}
