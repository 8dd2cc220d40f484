using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// The choices of a lookup column: a fixed DataSource or a DynamicDataSource asked with the row's
    /// object, shown by DisplayMember (the object's text without one); AllowNull offers an empty choice,
    /// AutoComplete lets a typed text pick the choice that begins with it.
    /// </summary>
    public class GridColumnLookupConfiguration
    {
        public object DataSource { get; set; }

        public Func<object, object> DynamicDataSource { get; set; }

        public string DisplayMember { get; set; }

        /// <summary>The columns of the choice list, separated by commas.</summary>
        public string ColumnNames { get; set; }

        public string ColumnWidths { get; set; }

        /// <summary>Whether the cell may be emptied.</summary>
        public bool AllowNull { get; set; }

        /// <summary>Whether a typed text picks the value that begins with it.</summary>
        public bool AutoComplete { get; set; }
    }
}
