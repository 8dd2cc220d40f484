using System.Collections;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>The values a lookup column offers.</summary>
    public class GridColumnLookupConfiguration
    {
        public IEnumerable DataSource { get; set; }

        /// <summary>Whether the cell may be emptied.</summary>
        public bool AllowNull { get; set; }

        /// <summary>Whether a typed text picks the value that begins with it.</summary>
        public bool AutoComplete { get; set; }
    }
}
