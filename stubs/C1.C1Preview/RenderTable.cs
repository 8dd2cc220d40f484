// Stand-in for C1.C1Preview.RenderTable (ComponentOne C1Preview, not served): a table of cells, each
// holding a render object.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace C1.C1Preview
{
    public class RenderTable : RenderObject
    {
        public RenderTable() : this(0, 0)
        {
        }

        public RenderTable(int rowCount, int columnCount)
        {
            Rows = new TableVectorCollection<TableRow>(rowCount, (row, index) => { row.Table = this; row.Index = index; });
            Cols = new TableVectorCollection<TableCol>(columnCount);
            Cells = new TableCellCollection(this);
        }

        public TableVectorCollection<TableRow> Rows { get; }
        public TableVectorCollection<TableCol> Cols { get; }
        public TableCellCollection Cells { get; }
        public TableVectorGroupCollection RowGroups { get; } = new TableVectorGroupCollection();
        /// <summary>The style of every cell that has none of its own.</summary>
        public Style CellStyle { get; } = new Style();
        public TableSizingModeEnum ColumnSizingMode { get; set; }
        public SplitBehaviorEnum SplitVertBehavior { get; set; }
        public StretchTableEnum StretchColumns { get; set; }

        /// <summary>The cells' text row by row, cells parted by tabs, rows by line breaks.</summary>
        public override string Text => RowsText(Enumerable.Range(0, Rows.Count));

        /// <summary>The cells' text of the rows, as Text gives it.</summary>
        internal string RowsText(IEnumerable<int> rows)
        {
            var sb = new StringBuilder();
            foreach (int r in rows)
            {
                for (int c = 0; c < Cols.Count; c++)
                {
                    if (c > 0) sb.Append('\t');
                    if (Cells.Contains(r, c) && Cells[r, c].RenderObject != null)
                        sb.Append(Cells[r, c].RenderObject.Text);
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }
    }
}
