using System;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>
    /// The choices of a lookup column: a fixed DataSource or a DynamicDataSource asked with the row's
    /// object, shown by DisplayMember (the object's text without one); AllowNull offers an empty choice.
    /// </summary>
    public class GridColumnLookupConfiguration
    {
        public object DataSource { get; set; }

        public Func<object, object> DynamicDataSource { get; set; }

        public string DisplayMember { get; set; }

        /// <summary>The columns of the choice list, separated by commas.</summary>
        public string ColumnNames { get; set; }

        public string ColumnWidths { get; set; }

        public bool AllowNull { get; set; }
    }
}
