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

        private double m_defaultRowHeight = -1;

        /// <summary>The height rows get when added (-1: by their content); setting it also sets the rows there are.</summary>
        public double DefaultRowHeight
        {
            get { return m_defaultRowHeight; }
            set
            {
                m_defaultRowHeight = value;
                foreach (RowElement row in Rows)
                    row.RowHeight = value;
            }
        }

        /// <summary>The width of the columns: setting it sets every column; it reads the width of the first (20 without columns).</summary>
        public double DefaultColWidth
        {
            get { return Cols.Count == 0 ? 20 : Cols[0].ColWidth; }
            set
            {
                foreach (ColElement col in Cols)
                    col.ColWidth = value;
            }
        }

        /// <summary>The width of the table: the sum of the column widths, rounded.</summary>
        public int Width
        {
            get
            {
                double width = 0;
                foreach (ColElement col in Cols)
                    width += col.ColWidth;
                return (int)Math.Round(width);
            }
        }

        public RowElement AddNewRow()
        {
            var row = new RowElement(this);
            if (m_defaultRowHeight >= 0)
                row.RowHeight = m_defaultRowHeight;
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
