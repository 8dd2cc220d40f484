using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// Lays the units out on the grid and maps between grid cells and units. The grid is made of
    /// bands: header units above the data (one per data column), header units left of it (one per
    /// data row), the data units (one per data column and row), sum units to the right (one per
    /// data row) and below (one per data column). Each band stacks its unit types in the order of
    /// GridUnitType; header and sum units take the width or height of a data unit.
    /// </summary>
    public class GridLayouter
    {
        // Names that stand for one kind of unit (GridUnitType) count once; the sum columns stand left beside
        // the row headers and the sum rows (frozen rows) under the column headers.
        private static readonly GridUnitType[] TopTypes = new[] { GridUnitType.FixedRows, GridUnitType.Column, GridUnitType.FrozenRow }.Distinct().ToArray();
        private static readonly GridUnitType[] LeftTypes = new[] { GridUnitType.FixedCols, GridUnitType.FirstColumn, GridUnitType.SecondColumn, GridUnitType.FrozenColumn }.Distinct().ToArray();
        private static readonly GridUnitType[] BodyTypes = new[] { GridUnitType.Cells, GridUnitType.Cell, GridUnitType.Data, GridUnitType.EntryOf_No_Remark }.Distinct().ToArray();
        private static readonly GridUnitType[] RightTypes = new[] { GridUnitType.SumColumn, GridUnitType.SumCols }.Except(LeftTypes).ToArray();
        private static readonly GridUnitType[] BottomTypes = new[] { GridUnitType.SumRow }.Except(TopTypes).ToArray();

        private readonly C1FlexGrid m_grid;
        private readonly Dictionary<GridUnitType, UnitLayout> m_layouts = new Dictionary<GridUnitType, UnitLayout>();
        private readonly UnitLayout m_emptyLayout = new UnitLayout(1, 1);
        private int m_dataColumns;
        private int m_dataRows;

        public GridLayouter(C1FlexGrid grid)
        {
            m_grid = grid;
        }

        #region Layouts

        public void SetGridUnitLayout(UnitLayout layout, GridUnitType type)
        {
            m_layouts[Resolve(type)] = layout;
        }

        /// <summary>The layout set for the type, or null.</summary>
        public UnitLayout GetUnitLayout(GridUnitType type)
        {
            UnitLayout layout;
            return m_layouts.TryGetValue(Resolve(type), out layout) ? layout : null;
        }

        /// <summary>The kind of unit a Row stands for: the sum columns where the grid has them, else the row headers.</summary>
        private GridUnitType Resolve(GridUnitType type)
        {
            if (type != GridUnitType.Row)
                return type;
            return m_layouts.ContainsKey(GridUnitType.SumColumn) ? GridUnitType.SumColumn : GridUnitType.FixedCols;
        }

        /// <summary>The kind of unit the data is for: a Row holding cells of the row headers is the header.</summary>
        public GridUnitType Resolve(UnitData data)
        {
            UnitLayout header;
            if (data.Type == GridUnitType.Row && m_layouts.TryGetValue(GridUnitType.FixedCols, out header)
                && header.GetCellNames().Any(name => !data.GetCellData(name).Equals(CellData.Empty)))
                return GridUnitType.FixedCols;
            return Resolve(data.Type);
        }

        /// <summary>The layout of the unit holding the grid cell; an empty layout where no unit lies.</summary>
        public UnitLayout GetUnitLayout(int column, int row)
        {
            GridUnitType type;
            int dataColumn, dataRow;
            UnitCoordinates coordinates;
            return Locate(column, row, out type, out dataColumn, out dataRow, out coordinates) ? m_layouts[type] : m_emptyLayout;
        }

        /// <summary>Forgets all layouts and empties the grid.</summary>
        public void ClearLayout()
        {
            m_layouts.Clear();
            m_dataColumns = 0;
            m_dataRows = 0;
            m_grid.MergedRanges.Clear();
            m_grid.Clear();
            m_grid.Rows.Fixed = 0;
            m_grid.Cols.Fixed = 0;
            m_grid.Rows.Count = 0;
            m_grid.Cols.Count = 0;
        }

        #endregion

        #region Band geometry

        private UnitLayout BodyLayout
        {
            get
            {
                foreach (GridUnitType type in BodyTypes)
                    if (m_layouts.ContainsKey(type)) return m_layouts[type];
                return null;
            }
        }

        private int BodyWidth
        {
            get { return BodyLayout == null ? 1 : BodyLayout.Columns; }
        }

        private int BodyHeight
        {
            get { return BodyLayout == null ? 1 : BodyLayout.Rows; }
        }

        /// <summary>Grid columns (for left/right bands) or rows (top/bottom) before the type in its band.</summary>
        private int OffsetInBand(GridUnitType[] band, GridUnitType type, bool columns)
        {
            int offset = 0;
            foreach (GridUnitType t in band)
            {
                if (t == type) break;
                UnitLayout layout = GetUnitLayout(t);
                if (layout != null) offset += columns ? layout.Columns : layout.Rows;
            }
            return offset;
        }

        private int BandSize(GridUnitType[] band, bool columns)
        {
            int size = 0;
            foreach (GridUnitType t in band)
            {
                UnitLayout layout = GetUnitLayout(t);
                if (layout != null) size += columns ? layout.Columns : layout.Rows;
            }
            return size;
        }

        private int TopHeight { get { return BandSize(TopTypes, false); } }
        private int LeftWidth { get { return BandSize(LeftTypes, true); } }
        private int BodyLeft { get { return LeftWidth; } }
        private int BodyTop { get { return TopHeight; } }
        private int BodyRight { get { return BodyLeft + m_dataColumns * BodyWidth; } }
        private int BodyBottom { get { return BodyTop + m_dataRows * BodyHeight; } }

        private static bool Contains(GridUnitType[] band, GridUnitType type)
        {
            return Array.IndexOf(band, type) >= 0;
        }

        #endregion

        #region Coordinates

        /// <summary>Where the unit of the type for the data column and row starts on the grid.</summary>
        public UnitCoordinates GetUnitCoordinates(int dataColumn, int dataRow, GridUnitType type)
        {
            type = Resolve(type);
            int column, row;
            if (Contains(TopTypes, type))
            {
                column = BodyLeft + dataColumn * BodyWidth;
                row = OffsetInBand(TopTypes, type, false);
            }
            else if (Contains(LeftTypes, type))
            {
                column = OffsetInBand(LeftTypes, type, true);
                row = BodyTop + dataRow * BodyHeight;
            }
            else if (Contains(RightTypes, type))
            {
                column = BodyRight + OffsetInBand(RightTypes, type, true);
                row = BodyTop + dataRow * BodyHeight;
            }
            else if (Contains(BottomTypes, type))
            {
                column = BodyLeft + dataColumn * BodyWidth;
                row = BodyBottom + OffsetInBand(BottomTypes, type, false);
            }
            else
            {
                column = BodyLeft + dataColumn * BodyWidth;
                row = BodyTop + dataRow * BodyHeight;
            }
            return new UnitCoordinates
            {
                DataColumn = dataColumn,
                DataRow = dataRow,
                UnitStartColumn = column,
                UnitStartRow = row
            };
        }

        /// <summary>The unit, data column and row and relative position of a grid cell.</summary>
        public UnitCoordinates GetUnitCoordinates(int column, int row)
        {
            GridUnitType type;
            int dataColumn, dataRow;
            UnitCoordinates coordinates;
            if (!Locate(column, row, out type, out dataColumn, out dataRow, out coordinates))
            {
                return new UnitCoordinates
                {
                    DataColumn = -1,
                    DataRow = -1,
                    UnitStartColumn = column,
                    UnitStartRow = row
                };
            }
            return coordinates;
        }

        /// <summary>Finds the unit type and data indexes of a grid cell; false outside every unit.</summary>
        private bool Locate(int column, int row, out GridUnitType type, out int dataColumn, out int dataRow, out UnitCoordinates coordinates)
        {
            type = default(GridUnitType);
            dataColumn = -1;
            dataRow = -1;
            coordinates = default(UnitCoordinates);
            bool inBodyColumns = column >= BodyLeft && column < BodyRight;
            bool inBodyRows = row >= BodyTop && row < BodyBottom;
            if (inBodyColumns) dataColumn = (column - BodyLeft) / BodyWidth;
            if (inBodyRows) dataRow = (row - BodyTop) / BodyHeight;

            GridUnitType[] band;
            if (inBodyColumns && inBodyRows) band = BodyTypes;
            else if (inBodyColumns && row < BodyTop) band = TopTypes;
            else if (inBodyColumns && row >= BodyBottom) band = BottomTypes;
            else if (inBodyRows && column < BodyLeft) band = LeftTypes;
            else if (inBodyRows && column >= BodyRight) band = RightTypes;
            else return false;

            bool vertical = band == LeftTypes || band == RightTypes;
            int position = band == TopTypes ? row
                : band == BottomTypes ? row - BodyBottom
                : band == LeftTypes ? column
                : band == RightTypes ? column - BodyRight
                : 0;
            foreach (GridUnitType t in band)
            {
                UnitLayout layout = GetUnitLayout(t);
                if (layout == null) continue;
                int size = vertical ? layout.Columns : layout.Rows;
                if (band == BodyTypes || position < size)
                {
                    type = t;
                    int dc = Math.Max(dataColumn, 0), dr = Math.Max(dataRow, 0);
                    coordinates = GetUnitCoordinates(dc, dr, t);
                    coordinates.DataColumn = dataColumn;
                    coordinates.DataRow = dataRow;
                    // Header and sum units stretch over a whole data unit; the positions beyond
                    // their own size belong to their last column or row.
                    coordinates.RelativeColumn = Math.Min(column - coordinates.UnitStartColumn, layout.Columns - 1);
                    coordinates.RelativeRow = Math.Min(row - coordinates.UnitStartRow, layout.Rows - 1);
                    return true;
                }
                position -= size;
            }
            return false;
        }

        /// <summary>The grid area the units of the type take, or GridSelection.Empty when it has none.</summary>
        public GridSelection GetGridCoordinates(GridUnitType type)
        {
            type = Resolve(type);
            UnitLayout layout = GetUnitLayout(type);
            if (layout == null || m_dataColumns == 0 && m_dataRows == 0)
                return GridSelection.Empty;
            UnitCoordinates first = GetUnitCoordinates(0, 0, type);
            int lastColumn, lastRow;
            if (Contains(LeftTypes, type) || Contains(RightTypes, type))
            {
                lastColumn = first.UnitStartColumn + layout.Columns - 1;
                lastRow = BodyBottom - 1;
            }
            else if (Contains(TopTypes, type) || Contains(BottomTypes, type))
            {
                lastColumn = BodyRight - 1;
                lastRow = first.UnitStartRow + layout.Rows - 1;
            }
            else
            {
                lastColumn = BodyRight - 1;
                lastRow = BodyBottom - 1;
            }
            return new GridSelection(first.UnitStartColumn, lastColumn, first.UnitStartRow, lastRow);
        }

        /// <summary>The cells from (startColumn, startRow) to (endColumn, endRow).</summary>
        public CellRange GetGridCellRange(int startColumn, int startRow, int endColumn, int endRow)
        {
            return m_grid.GetCellRange(startRow, startColumn, endRow, endColumn);
        }

        #endregion

        #region Apply

        /// <summary>
        /// Sizes the grid for the data columns and rows, sets column widths and row heights from the
        /// layouts, merges the cells spanning several grid cells and writes the captions of units
        /// with CellCaptions. The header units above and left become the grid's fixed rows and columns.
        /// </summary>
        public void ApplyUnitLayout(int dataColumns, int dataRows)
        {
            m_dataColumns = dataColumns;
            m_dataRows = dataRows;
            m_grid.MergedRanges.Clear();
            m_grid.AllowMerging = AllowMergingEnum.Custom;
            m_grid.Rows.Count = BodyBottom + BandSize(BottomTypes, false);
            m_grid.Cols.Count = BodyRight + BandSize(RightTypes, true);
            UnitLayout fixedRows = GetUnitLayout(GridUnitType.FixedRows);
            UnitLayout fixedCols = GetUnitLayout(GridUnitType.FixedCols);
            m_grid.Rows.Fixed = fixedRows == null ? 0 : fixedRows.Rows;
            m_grid.Cols.Fixed = fixedCols == null ? 0 : fixedCols.Columns;
            // The other header units (the sum rows under the column headers, the sum columns beside the
            // row headers) stay in view as frozen rows and columns.
            m_grid.Rows.Frozen = TopHeight - m_grid.Rows.Fixed;
            m_grid.Cols.Frozen = LeftWidth - m_grid.Cols.Fixed;

            foreach (KeyValuePair<GridUnitType, UnitLayout> pair in m_layouts)
            {
                GridUnitType type = pair.Key;
                UnitLayout layout = pair.Value;
                bool perColumn = !Contains(LeftTypes, type) && !Contains(RightTypes, type);
                bool perRow = !Contains(TopTypes, type) && !Contains(BottomTypes, type);
                int columnsOfUnit = perColumn ? BodyWidth : layout.Columns;
                int rowsOfUnit = perRow ? BodyHeight : layout.Rows;
                for (int dc = 0; dc < (perColumn ? dataColumns : 1); dc++)
                {
                    for (int dr = 0; dr < (perRow ? dataRows : 1); dr++)
                    {
                        UnitCoordinates start = GetUnitCoordinates(dc, dr, type);
                        // Header units above and below share the data columns' widths, those left and right
                        // the data rows' heights.
                        ApplyUnit(layout, start, columnsOfUnit, rowsOfUnit, perRow, perColumn);
                    }
                }
            }
        }

        /// <summary>Lays one unit out from its start cell; widths and heights only where the band owns them.</summary>
        private void ApplyUnit(UnitLayout layout, UnitCoordinates start, int columnsOfUnit, int rowsOfUnit, bool setWidths, bool setHeights)
        {
            if (setWidths)
            {
                for (int c = 0; c < layout.Columns; c++)
                {
                    int width = layout.GetColumnWidth(c);
                    if (width != 0) m_grid.Cols[start.UnitStartColumn + c].Width = width;
                }
            }
            if (setHeights)
            {
                for (int r = 0; r < layout.Rows; r++)
                {
                    int height = layout.GetRowHeight(r);
                    if (height != 0) m_grid.Rows[start.UnitStartRow + r].Height = height;
                }
            }
            foreach (string name in layout.GetCellNames())
            {
                GridSelection s = layout.GetCellLayoutCoordinates(name);
                int endColumn = s.EndColumn == layout.Columns - 1 ? columnsOfUnit - 1 : s.EndColumn;
                int endRow = s.EndRow == layout.Rows - 1 ? rowsOfUnit - 1 : s.EndRow;
                CellRange range = GetGridCellRange(start.UnitStartColumn + s.StartColumn, start.UnitStartRow + s.StartRow,
                    start.UnitStartColumn + endColumn, start.UnitStartRow + endRow);
                if (!range.IsSingleCell)
                    m_grid.MergedRanges.Add(range);
                if (layout.CellCaptions)
                    range.Data = layout.GetCellLayout(name).Caption;
                // The units beside the rows (the sum columns) name their columns in the last header row.
                if (setWidths && !setHeights && m_grid.Rows.Fixed > 0)
                    m_grid[m_grid.Rows.Fixed - 1, range.LeftCol] = layout.GetCellLayout(name).Caption;
            }
        }

        #endregion

        #region Styles and view

        /// <summary>The grid style of that name, or null.</summary>
        public CellStyle GetGridCellStyle(string name)
        {
            return string.IsNullOrEmpty(name) ? null : m_grid.Styles[name];
        }

        /// <summary>Adds the style to the grid under the name its settings give.</summary>
        public void SetCellStyle(GridCellStyle style)
        {
            FlexGridTools.AddC1CellStyle(m_grid, style);
        }

        /// <summary>
        /// Shows the grid columns (of header rows: the grid rows) that a visible cell layout covers and
        /// hides the others, then repaints.
        /// </summary>
        public void UpdateGridView()
        {
            foreach (KeyValuePair<GridUnitType, UnitLayout> pair in m_layouts)
            {
                bool rowsOfHeader = Contains(TopTypes, pair.Key) || Contains(BottomTypes, pair.Key);
                int count = rowsOfHeader ? pair.Value.Rows : pair.Value.Columns;
                var shown = new bool[count];
                foreach (string name in pair.Value.GetCellNames())
                {
                    GridSelection s = pair.Value.GetCellLayoutCoordinates(name);
                    if (pair.Value.GetCellLayout(name).Visible)
                        for (int i = rowsOfHeader ? s.StartRow : s.StartColumn; i <= (rowsOfHeader ? s.EndRow : s.EndColumn); i++)
                            shown[i] = true;
                }
                bool perColumn = !rowsOfHeader && !Contains(LeftTypes, pair.Key) && !Contains(RightTypes, pair.Key);
                for (int dc = 0; dc < (perColumn ? m_dataColumns : 1); dc++)
                {
                    UnitCoordinates start = GetUnitCoordinates(dc, 0, pair.Key);
                    for (int i = 0; i < count; i++)
                    {
                        if (rowsOfHeader && start.UnitStartRow + i < m_grid.Rows.Count)
                            m_grid.Rows[start.UnitStartRow + i].Visible = shown[i];
                        else if (!rowsOfHeader && start.UnitStartColumn + i < m_grid.Cols.Count)
                            m_grid.Cols[start.UnitStartColumn + i].Visible = shown[i];
                    }
                }
            }
            m_grid.Invalidate();
        }

        /// <summary>Shows or hides the grid rows of a data row.</summary>
        public void SetVisibility(int dataRow, bool visible)
        {
            int first = BodyTop + dataRow * BodyHeight;
            for (int r = first; r < first + BodyHeight && r < m_grid.Rows.Count; r++)
                m_grid.Rows[r].Visible = visible;
        }

        #endregion
    }
}
