/*
 * A grid column for an enum type that shows and edits values as their ConvertToString texts and
 * turns edited text back into a value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column of enum values, shown as their texts (ConvertToString: their Descriptions, else their type converter's texts), which its editor offers.</summary>
    public class EnumGridColumn<T> : GridColumn where T : struct
    {
        public EnumGridColumn(string name, string caption, int width)
            : base(name, caption, typeof(T), width)
        {
            // The editor's choices are the texts of all values, joined by "|".
            ComboList = string.Join("|", Enum.GetValues(typeof(T)).Cast<Enum>().Select(v => v.ConvertToString()));
        }

        public override object GetValue(object data)
        {
            object value = base.GetValue(data);
            return value == null ? null : ((Enum)value).ConvertToString();
        }

        public override void SetValue(object data, object value)
        {
            T parsed;
            // The first try parses a member name or number, ignoring case, such as "2" or a name
            // in any casing.
            if (value != null && Enum.TryParse(value.ToString(), true, out parsed))
            {
                base.SetValue(data, parsed);
            }
            else if (value is string && Enum.GetValues(typeof(T)).Cast<Enum>().Any(v => string.Equals(v.ConvertToString(), (string)value, StringComparison.CurrentCultureIgnoreCase)))
            {
                // The second try looks for a value whose display text matches under the current
                // culture, ignoring case, as the grid hands it back.
                base.SetValue(data, Enum.GetValues(typeof(T)).Cast<Enum>().First(v => string.Equals(v.ConvertToString(), (string)value, StringComparison.CurrentCultureIgnoreCase)));
            }
            else if (value is string && TypeDescriptor.GetConverter(typeof(T)).CanConvertFrom(typeof(string)))
            {
                // The last try is the type converter; text that matches none of the three tries
                // leaves the value unchanged.
                base.SetValue(data, TypeDescriptor.GetConverter(typeof(T)).ConvertFromString((string)value));
            }
        }

        public override void SetText(object item, string text)
        {
            // Typed text goes through the same three tries as any other value.
            SetValue(item, text);
        }
    }
}
