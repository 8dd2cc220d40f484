// Stand-in for PlexityHide.GTP (not served): a column of the node grid.
using System;

namespace PlexityHide.GTP
{
    public class GridColumn
    {
        public enum SortState { None_Undefined, Ascending, Descending }

        public GridColumn()
        {
            Title = "New Column";
            Width = 100;
            LayoutName = "Default";
            ColumnCell = new Cell(null, this);
        }

        public string Title { get; set; }
        public int Width { get; set; }
        public bool Hide { get; set; }
        public string DataSourceColumn { get; set; }
        public Type DataSourceColumnType { get; set; }
        public bool ColumnDerivedFromDS { get; set; }
        public CellType Type { get; set; }
        public bool ReadOnly { get; set; }
        public bool SortEnable { get; set; }
        public SortState CurrentSortState { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowResize { get; set; }
        public bool Tree { get; set; }
        public string LayoutName { get; set; }
        public bool WrapHeaderText { get; set; }

        /// <summary>The header cell of the column.</summary>
        public Cell ColumnCell { get; private set; }

        internal Grid Grid { get; set; }
    }
}
