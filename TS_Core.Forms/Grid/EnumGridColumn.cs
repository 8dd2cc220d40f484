using System;
using System.Linq;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column of an enumeration T, shown and edited by the texts of its members.</summary>
    public class EnumGridColumn<T> : GridColumn where T : struct
    {
        public EnumGridColumn(string name, string caption, int width)
            : base(name, caption, typeof(T), width)
        {
        }

        public override string GetText(object item)
        {
            object value = GetValue(item);
            return value is Enum ? ((Enum)value).ConvertToString() : FormatValue(value);
        }

        public override void SetText(object item, string text)
        {
            object value = Enum.GetValues(typeof(T)).Cast<Enum>()
                .FirstOrDefault(v => string.Equals(v.ConvertToString(), text, StringComparison.CurrentCultureIgnoreCase) || string.Equals(v.ToString(), text, StringComparison.OrdinalIgnoreCase));
            if (value != null)
                GetProperty(item).SetValue(item, value);
        }
    }
}
