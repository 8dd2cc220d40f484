using System.Collections;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>The values a lookup column offers.</summary>
    public class GridColumnLookupConfiguration
    {
        public IEnumerable DataSource { get; set; }

        /// <summary>The property of the values the lookup shows.</summary>
        public string DisplayMember { get; set; }

        /// <summary>The properties the drop-down lists, separated by ',' or ';'.</summary>
        public string ColumnNames { get; set; }

        /// <summary>The widths of the listed properties, separated by ','.</summary>
        public string ColumnWidths { get; set; }

        /// <summary>The values offered for a row object, when they differ per row (instead of DataSource).</summary>
        public System.Func<object, object> DynamicDataSource { get; set; }

        /// <summary>Whether the cell may be emptied.</summary>
        public bool AllowNull { get; set; }

        /// <summary>Whether a typed text picks the value that begins with it.</summary>
        public bool AutoComplete { get; set; }
    }
}
