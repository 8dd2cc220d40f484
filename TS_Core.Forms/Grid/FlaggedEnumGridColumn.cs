using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>A column of a flags enumeration T, edited as the names of the set flags separated by ", ".</summary>
    public class FlaggedEnumGridColumn<T> : GridColumn where T : struct
    {
        public FlaggedEnumGridColumn(string name, string caption, int width)
            : base(name, caption, typeof(T))
        {
            Width = width;
        }

        public override void SetText(object item, string text)
        {
            GetProperty(item).SetValue(item, string.IsNullOrEmpty(text) ? default(T) : (T)Enum.Parse(typeof(T), text, true));
        }
    }
}
