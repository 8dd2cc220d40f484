// Stand-in for ComponentOne C1FlexGrid: how a column shows its values (format, data map of values to
// the items shown), its editor (a text box, masked with an EditMask, or a list of the ComboList's items) and what the user may do with it.
using System.Collections;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class Column
    {
        public bool AllowDragging { get; set; }
        public bool AllowResizing { get; set; }
        public bool AllowSorting { get; set; }

        /// <summary>A format string of the values (numbers and dates).</summary>
        public string Format { get; set; }

        /// <summary>An input mask the editor takes.</summary>
        public string EditMask { get; set; }

        /// <summary>The items the cell editor offers to choose from, separated by "|" (a leading "|": typed text is taken too); null: a text box.</summary>
        public string ComboList { get; set; }

        /// <summary>Keys of the cell values and what they show.</summary>
        public IDictionary DataMap { get; set; }

        /// <summary>A control that edits the column's cells instead of the grid's text box.</summary>
        public Control Editor { get; set; }
    }
}
