using System;
using System.Collections.Generic;

namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// The layout of one unit: a block of Columns x Rows grid cells holding named layout cells,
    /// each of which may span several of them. The GridLayouter repeats the unit for every data
    /// column and/or row.
    /// </summary>
    public class UnitLayout
    {
        private readonly List<CellLayout> m_cells = new List<CellLayout>();
        private readonly Dictionary<string, GridSelection> m_coordinates = new Dictionary<string, GridSelection>();
        private readonly CellLayout[,] m_positions;

        /// <summary>Creates an empty unit of the given number of grid columns and rows.</summary>
        public UnitLayout(int columns, int rows)
        {
            Columns = columns;
            Rows = rows;
            m_positions = new CellLayout[columns, rows];
        }

        /// <summary>Number of grid columns of the unit.</summary>
        public int Columns { get; private set; }

        /// <summary>Number of grid rows of the unit.</summary>
        public int Rows { get; private set; }

        /// <summary>When set, each cell shows its caption until data is set.</summary>
        public bool CellCaptions { get; set; }

        /// <summary>The order in which AddCellLayout fills the unit.</summary>
        public DataOrderType DataOrder { get; set; }

        /// <summary>
        /// Adds a cell spanning columns x rows at the first free place (row by row for Hor, column
        /// by column for Ver). A width or height other than 0 sets the width of the cell's column
        /// or the height of its row (-1: the grid's default size).
        /// </summary>
        public void AddCellLayout(string name, string caption, CellEditorType editorType, int columns, int rows,
            int width, int height, CellType cellType, CellDisplayType displayType = CellDisplayType.Text)
        {
            var cell = new CellLayout
            {
                Name = name,
                Caption = caption,
                CellEditorType = editorType,
                Columns = columns,
                Rows = rows,
                Width = width,
                Height = height,
                CellType = cellType,
                DisplayType = displayType
            };
            int outer = DataOrder == DataOrderType.Ver ? Columns : Rows;
            int inner = DataOrder == DataOrderType.Ver ? Rows : Columns;
            for (int o = 0; o < outer; o++)
            {
                for (int i = 0; i < inner; i++)
                {
                    int col = DataOrder == DataOrderType.Ver ? o : i;
                    int row = DataOrder == DataOrderType.Ver ? i : o;
                    if (Fits(col, row, columns, rows))
                    {
                        Place(cell, col, row);
                        return;
                    }
                }
            }
            throw new InvalidOperationException(string.Format("The cell '{0}' does not fit into the unit.", name));
        }

        private bool Fits(int col, int row, int columns, int rows)
        {
            if (col + columns > Columns || row + rows > Rows)
                return false;
            for (int c = col; c < col + columns; c++)
                for (int r = row; r < row + rows; r++)
                    if (m_positions[c, r] != null)
                        return false;
            return true;
        }

        private void Place(CellLayout cell, int col, int row)
        {
            for (int c = col; c < col + cell.Columns; c++)
                for (int r = row; r < row + cell.Rows; r++)
                    m_positions[c, r] = cell;
            m_cells.Add(cell);
            m_coordinates[cell.Name] = new GridSelection(col, col + cell.Columns - 1, row, row + cell.Rows - 1);
        }

        /// <summary>The names of the cells in the order they were added.</summary>
        public IEnumerable<string> GetCellNames()
        {
            foreach (CellLayout cell in m_cells)
                yield return cell.Name;
        }

        /// <summary>The cell of that name, or null.</summary>
        public CellLayout GetCellLayout(string name)
        {
            return m_cells.Find(c => c.Name == name);
        }

        /// <summary>The cell covering the relative position, or null.</summary>
        public CellLayout GetCellLayout(int relativeColumn, int relativeRow)
        {
            if (relativeColumn < 0 || relativeRow < 0 || relativeColumn >= Columns || relativeRow >= Rows)
                return null;
            return m_positions[relativeColumn, relativeRow];
        }

        /// <summary>The relative columns and rows the named cell covers.</summary>
        public GridSelection GetCellLayoutCoordinates(string name)
        {
            GridSelection selection;
            return m_coordinates.TryGetValue(name, out selection) ? selection : GridSelection.Empty;
        }

        /// <summary>
        /// The edges of the unit the cell at the coordinates touches; a cell spanning to the
        /// unit's last row also touches its bottom.
        /// </summary>
        public BorderType GetBorder(UnitCoordinates coordinates)
        {
            int left = coordinates.RelativeColumn, right = coordinates.RelativeColumn;
            int top = coordinates.RelativeRow, bottom = coordinates.RelativeRow;
            CellLayout cell = GetCellLayout(coordinates.RelativeColumn, coordinates.RelativeRow);
            if (cell != null)
            {
                GridSelection s = m_coordinates[cell.Name];
                left = s.StartColumn;
                right = s.EndColumn;
                top = s.StartRow;
                bottom = s.EndRow;
            }
            BorderType border = BorderType.None;
            if (top == 0) border |= BorderType.Top;
            if (bottom >= Rows - 1) border |= BorderType.Bottom;
            if (left == 0) border |= BorderType.Left;
            if (right >= Columns - 1) border |= BorderType.Right;
            return border;
        }

        /// <summary>The width set for the relative column, 0 when no cell sets one.</summary>
        internal int GetColumnWidth(int relativeColumn)
        {
            foreach (CellLayout cell in m_cells)
            {
                GridSelection s = m_coordinates[cell.Name];
                if (s.StartColumn == relativeColumn && cell.Width != 0)
                    return cell.Width;
            }
            return 0;
        }

        /// <summary>The height set for the relative row, 0 when no cell sets one.</summary>
        internal int GetRowHeight(int relativeRow)
        {
            foreach (CellLayout cell in m_cells)
            {
                GridSelection s = m_coordinates[cell.Name];
                if (s.StartRow == relativeRow && cell.Height != 0)
                    return cell.Height;
            }
            return 0;
        }

        /// <summary>The sum of the widths set for the unit's columns.</summary>
        public int GetUnitWidth()
        {
            int width = 0;
            for (int c = 0; c < Columns; c++)
                width += Math.Max(0, GetColumnWidth(c));
            return width;
        }

        /// <summary>
        /// Scales the widths of the unit's columns so that they add up to width; a unit without
        /// widths gets it all in its first column.
        /// </summary>
        public void SetUnitWidth(int width)
        {
            int old = GetUnitWidth();
            int remaining = width;
            CellLayout last = null;
            for (int c = 0; c < Columns; c++)
            {
                foreach (CellLayout cell in m_cells)
                {
                    GridSelection s = m_coordinates[cell.Name];
                    if (s.StartColumn != c || (old > 0 && cell.Width <= 0) || (old == 0 && c > 0))
                        continue;
                    int w = old > 0 ? cell.Width * width / old : width;
                    cell.Width = w;
                    remaining -= w;
                    last = cell;
                    break;
                }
            }
            if (last != null)
                last.Width += remaining;
        }
    }
}
