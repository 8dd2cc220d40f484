using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Document
{
    /// <summary>A table of a fixed number of columns; rows are added with <see cref="AddNewRow"/>.</summary>
    public class TableElement : Element
    {
        /// <summary>Rows kept together on one page, or allowed to break.</summary>
        public class RowGroup
        {
            public int StartIndex { get; set; }
            public int Length { get; set; }
            public bool CanSplit { get; set; }
        }

        public TableElement(TsDocument doc, int colCount) : base(doc)
        {
            Cols = new ElementCollection<ColElement>(this);
            Rows = new ElementCollection<RowElement>(this);
            for (int i = 0; i < colCount; i++)
                Cols.Add(new ColElement(this));
            RowGroups = new List<RowGroup>();
            CellMargings = new TsPageMargins { Left = 2, Right = 2 };
        }

        /// <summary>A table of the columns with the first rows.</summary>
        public TableElement(TsDocument doc, int colCount, int rowCount) : this(doc, colCount)
        {
            AddNewRows(rowCount);
        }

        public ElementCollection<ColElement> Cols { get; private set; }
        public ElementCollection<RowElement> Rows { get; private set; }
        public List<RowGroup> RowGroups { get; private set; }
        /// <summary>Inner margins of the cells in points.</summary>
        public TsPageMargins CellMargings { get; set; }
        public int HeaderRowCount { get; set; }
        public int HeaderColumnCount { get; set; }
        /// <summary>Header rows and columns repeat on every printed page (spreadsheets).</summary>
        public bool UseHeaderAsPrintTitle { get; set; }
        /// <summary>Header rows and columns stay in view when scrolling (spreadsheets).</summary>
        public bool FreezeHeaderPanes { get; set; }

        /// <summary>The height new rows get (millimeters); negative sizes them to their content.</summary>
        public double DefaultRowHeight { get; set; } = -1;

        public RowElement AddNewRow()
        {
            var row = new RowElement(this) { RowHeight = DefaultRowHeight };
            Rows.Add(row);
            return row;
        }

        public List<RowElement> AddNewRows(int count)
        {
            var rows = new List<RowElement>();
            for (int i = 0; i < count; i++)
                rows.Add(AddNewRow());
            return rows;
        }

        /// <summary>Puts the cell into the slots its span covers, and the slots' own cells back outside it.</summary>
        internal void SetSpan(CellElement cell, int colSpan, int rowSpan)
        {
            int rowIndex = cell.Row.Index;
            for (int r = rowIndex; r < Rows.Count; r++)
                for (int c = cell.ColIndex; c < Cols.Count; c++)
                {
                    RowElement row = Rows[r];
                    bool inside = r < rowIndex + rowSpan && c < cell.ColIndex + colSpan;
                    if (inside)
                        row.Cells[c] = cell;
                    else if (row.Cells[c] == cell)
                        row.Cells[c] = row.OwnCells[c];
                }
        }

        public override Type Renderer
        {
            get { return typeof(ITableElementRenderer); }
        }
    }
}
