using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column of a flags enumeration T, edited as the names of the set flags separated by ", ".</summary>
    public class FlaggedEnumGridColumn<T> : GridColumn where T : struct
    {
        public FlaggedEnumGridColumn(string name, string caption, int width)
            : base(name, caption, typeof(T), width)
        {
        }

        public override void SetValue(object data, object value)
        {
            string text = value as string;
            base.SetValue(data, value == null || text != null && text.Length == 0 ? default(T) : text != null ? (T)Enum.Parse(typeof(T), text, true) : value);
        }
    }
}
