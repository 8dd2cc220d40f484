// Stand-in for ComponentOne C1Preview (not served): the rows of a RenderTable that stand on one page
// when the table flows over pages, its repeated header rows first.
using System.Collections.Generic;

namespace C1.C1Preview
{
    internal class TablePart : RenderObject
    {
        public TablePart(RenderTable table, IEnumerable<int> rows)
        {
            Table = table;
            Rows = new List<int>(rows);
            Style.Font = table.Style.Font;
        }

        public RenderTable Table { get; }

        /// <summary>The indexes of the table's rows on the page, in order.</summary>
        public List<int> Rows { get; }

        /// <summary>The cells' text of the rows, as the table gives its text.</summary>
        public override string Text => Table.RowsText(Rows);
    }
}
