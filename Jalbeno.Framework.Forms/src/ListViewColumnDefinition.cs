using System;

namespace Jalbeno.Framework.Forms
{
    /// <summary>A column of a list view dialog: its caption, width and the text it shows of an item.</summary>
    public class ListViewColumnDefinition<T>
    {
        public string Caption { get; set; }

        public int Width { get; set; }

        public Func<T, string> DataFunction { get; set; }
    }
}
