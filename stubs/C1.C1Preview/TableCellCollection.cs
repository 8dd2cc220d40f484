// Stand-in for C1.C1Preview.TableCellCollection (ComponentOne C1Preview, not served): the cells of a
// RenderTable by row and column; reaching a cell past the edge grows the table.
using System.Collections.Generic;

namespace C1.C1Preview
{
    public class TableCellCollection
    {
        private readonly RenderTable owner;
        private readonly Dictionary<long, TableCell> cells = new Dictionary<long, TableCell>();

        internal TableCellCollection(RenderTable owner)
        {
            this.owner = owner;
        }

        public TableCell this[int row, int col]
        {
            get
            {
                // Touch the row and column so that the table grows to hold the cell.
                var r = owner.Rows[row];
                var c = owner.Cols[col];
                long key = ((long)row << 32) | (uint)col;
                TableCell cell;
                if (!cells.TryGetValue(key, out cell))
                {
                    cell = new TableCell { Table = owner, Row = row, Col = col };
                    cells.Add(key, cell);
                }
                return cell;
            }
        }

        /// <summary>Whether a cell was reached (and so may hold content).</summary>
        public bool Contains(int row, int col)
        {
            return cells.ContainsKey(((long)row << 32) | (uint)col);
        }
    }
}
