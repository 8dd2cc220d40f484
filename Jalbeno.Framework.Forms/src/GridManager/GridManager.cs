/*
 * Manages a C1FlexGrid laid out in units, where each unit is a block of cells described by a
 * UnitLayout and filled from a UnitData. Callers register layouts and styles, apply the layout,
 * and then write units with SetUnitData or SetGridUnit. A GridLayouter maps data coordinates to
 * grid cells, and this class writes values, images and styles into those cell ranges and stores
 * the UnitData as the unit range's UserData. GetGridUnit reads that stored UnitData back into a
 * GridUnit. The constructor hooks OwnerDrawCell, which paints cells from the stored data and
 * layout borders, and GridChanged, which refreshes the cached last visible row and column used to
 * stop borders at the grid's edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Framework.Forms.GridManager
{
    /// <summary>
    /// This class handles the changes inside a grid.
    /// Given a cell corresponding to data, it will adapt the cell according to it.
    /// </summary>
    public class GridManager
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GridManager"/> class.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public GridManager(C1FlexGrid grid)
        {
            // The grid must be assigned first, because the scan for the last visible row and
            // column reads it.
            m_grid = grid;
            UpdateLastVisibleRowColIndex();
            // The layouter is created before the handlers are attached, because both the draw
            // handler and GetGridUnit depend on it.
            m_gridLayouter = new GridLayouter(grid);
            m_grid.OwnerDrawCell += m_grid_OwnerDrawCell;
            m_grid.GridChanged += m_grid_GridChanged;
        }

        /// <summary>
        /// Scans rows and then columns from the end and keeps the first visible index of each, or
        /// -1 when none is visible. For example, with 10 rows where rows 8 and 9 are hidden,
        /// m_lastVisibleRow becomes 7.
        /// </summary>
        private void UpdateLastVisibleRowColIndex()
        {
            m_lastVisibleRow = -1;
            for ( int i = m_grid.Rows.Count - 1; i >= 0; i-- )
            {
                if ( m_grid.Rows[i].Visible )
                {
                    m_lastVisibleRow = i;
                    break;
                }
            }

            m_lastVisibleCol = -1;
            for ( int i = m_grid.Cols.Count - 1; i >= 0; i-- )
            {
                if ( m_grid.Cols[i].Visible )
                {
                    m_lastVisibleCol = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Hiding or adding rows and columns can move the last visible index, so the cache is
        /// rebuilt on every RepaintGrid notification and on no other change type.
        /// </summary>
        private void m_grid_GridChanged( object sender, GridChangedEventArgs e )
        {
            if ( e.GridChangedType == GridChangedTypeEnum.RepaintGrid )
            {
                UpdateLastVisibleRowColIndex();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether big grids are marked with a little notes sign.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if show notes sign; otherwise, <c>false</c>.
        /// </value>
        public bool ShowNotesSign { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether highlight warnings.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if highlight warnings; otherwise, <c>false</c>.
        /// </value>
        public bool HighlightWarnings { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds the range from the unit's start cell over rows by columns and returns the
        /// UnitData stored there by SetUnitData. For a unit of 2 rows and 3 columns starting at
        /// column 4, row 10, the range covers columns 4 to 6 and rows 10 to 11. The result is null
        /// when nothing was stored, because casting a null UserData gives null.
        /// </summary>
        private UnitData GetUnitData(UnitCoordinates coordinates, int rows, int columns)
        {
            int startRow = coordinates.UnitStartRow;
            int startCol = coordinates.UnitStartColumn;
            CellRange range = m_gridLayouter.GetGridCellRange(startCol, startRow, startCol + columns - 1, startRow + rows - 1);
            return (UnitData)range.UserData;
        }

        /// <summary>
        /// Sets the unit data.
        /// </summary>
        /// <param name="unitData">The value data.</param>
        /// <param name="dataColumn">The data column.</param>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        public bool SetUnitData(UnitData unitData, int dataColumn, int dataRow)
        {
            // The unit type is resolved from the data itself, so the layout registered for that
            // type decides which cells are written.
            UnitLayout layout = m_gridLayouter.GetUnitLayout(m_gridLayouter.Resolve(unitData));

            UnitCoordinates coordinates = m_gridLayouter.GetUnitCoordinates(dataColumn, dataRow, m_gridLayouter.Resolve(unitData));

            // Each named cell's layout rectangle is relative to the unit, so it is shifted by the
            // unit's start. A cell at layout columns 1 to 2, row 0, in a unit starting at column
            // 4, row 10, lands on grid columns 5 to 6, row 10.
            foreach ( string cell in layout.GetCellNames() )
            {
                GridSelection cellLayoutCoordinates = layout.GetCellLayoutCoordinates(cell);

                int offsetColumn = coordinates.UnitStartColumn;
                int offsetRow = coordinates.UnitStartRow;

                CellData cellData = unitData.GetCellData(cell);
                // Decimal cells are rounded to two places before display, so "3.14159" shows as
                // "3.14". Math.Round uses round-half-to-even by default, so 2.345 becomes 2.34.
                // Text that does not parse leaves tmp at 0, and the cell shows "0".
                if ( layout.GetCellLayout(cell).DisplayType == CellDisplayType.Decimal )
                {
                    decimal tmp;
                    decimal.TryParse(cellData.Value, out tmp);
                    tmp = Math.Round(tmp, 2);
                    // CellData is a value type, as its use as CellData? shows, so this changes
                    // only the local copy written to the grid and not the entry held in unitData.
                    cellData.Value = tmp.ToString();
                }

                CellRange cellRange = m_gridLayouter.GetGridCellRange(cellLayoutCoordinates.StartColumn + offsetColumn,
                                                cellLayoutCoordinates.StartRow + offsetRow, cellLayoutCoordinates.EndColumn + offsetColumn,
                                                cellLayoutCoordinates.EndRow + offsetRow);
                cellRange.Data = cellData.Value;
                cellRange.Image = cellData.Image;
                // GetGridCellStyle may return null for a style name it does not know; the
                // image-alignment branch below handles that case.
                cellRange.Style = m_gridLayouter.GetGridCellStyle(cellData.Style);
                if ( cellData.IsImageRightAlignent ) 
                {
                    // With no named style, the normal style is taken. The alignment goes into a
                    // style based on it, so the cells that share it keep their own alignment.
                    if (cellRange.Style == null)
                    {
                        cellRange.Style = m_grid.Styles.Normal;
                    }
                    // The derived style is named after its base with the suffix "ImageRight". A
                    // base named "Bold", for example, gives "BoldImageRight".
                    cellRange.Style = m_grid.Styles.Add(cellRange.Style.Name + "ImageRight", cellRange.Style);
                    cellRange.Style.ImageAlign = ImageAlignEnum.RightCenter;
                } 
            }

            // The whole unit spans the layout's row and column counts from the unit start. Storing
            // the UnitData on this range is what GetUnitData later reads back.
            CellRange unitRange = m_gridLayouter.GetGridCellRange(coordinates.UnitStartColumn, coordinates.UnitStartRow,
                coordinates.UnitStartColumn + layout.Columns - 1, coordinates.UnitStartRow + layout.Rows - 1);
            // A layout with no columns gets no UserData, so reading that unit back yields null
            // data.
            if ( layout.Columns > 0 )
            {
                unitRange.UserData = unitData;
            }
            // The method reaches this point on every path that does not throw, so it returns true
            // in every such case.
            return true;
        }

        /// <summary>
        /// Sets the unit layout.
        /// </summary>
        /// <param name="layout">The layout.</param>
        /// <param name="type">The type.</param>
        public void SetUnitLayout(UnitLayout layout, GridUnitType type)
        {
            m_gridLayouter.SetGridUnitLayout(layout, type);
        }

        /// <summary>
        /// Applies the grid layout.
        /// </summary>
        /// <param name="dataColumns">The data columns.</param>
        /// <param name="dataRows">The data rows.</param>
        public void ApplyGridLayout(int dataColumns, int dataRows)
        {
            m_gridLayouter.ApplyUnitLayout(dataColumns, dataRows);
        }

        /// <summary>
        /// Sets the cell style.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <returns></returns>
        public void SetCellStyle(GridCellStyle style)
        {
            m_gridLayouter.SetCellStyle(style);
        }

        /// <summary>
        /// Sets the cell style.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="font">The font.</param>
        /// <param name="backColor">Color of the back.</param>
        /// <param name="textColor">Color of the text.</param>
        /// <returns></returns>
        public void SetCellStyle(string name, Font font, Color backColor, Color textColor)
        {
            // An empty name returns without registering anything, while a null name throws at the
            // Equals call.
            if ( name.Equals(string.Empty) ) return;
            GridCellStyle style = new GridCellStyle
                                      {
                                          Name = name,
                                          Font = font,
                                          BackColor = backColor,
                                          ForeColor = textColor
                                      };
            SetCellStyle(style);
        }

        /// <summary>
        /// Gets the unit layout.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public UnitLayout GetUnitLayout(GridUnitType type)
        {
            return m_gridLayouter.GetUnitLayout(type);
        }

        /// <summary>
        /// Clears the layout.
        /// </summary>
        /// <returns></returns>
        public bool ClearLayout()
        {
            // Any exception from the layouter is caught and turned into a false result, so callers
            // must check the return value to detect failure.
            try
            {
                m_gridLayouter.ClearLayout();
                return true;
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the grid unit.
        /// </summary>
        /// <param name="dataColumn">The data column.</param>
        /// <param name="dataRow">The data row.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public GridUnit GetGridUnit(int dataColumn, int dataRow, GridUnitType type)
        {
            // Looks the unit up by data coordinates and an explicit type, rather than by a grid
            // cell as the overload below does.
            UnitCoordinates coordinates = m_gridLayouter.GetUnitCoordinates(dataColumn, dataRow, type);
            UnitLayout layout = m_gridLayouter.GetUnitLayout(type);
            UnitData data = GetUnitData(coordinates, layout.Rows, layout.Columns);
            return new GridUnit(coordinates, data, layout);
        }

        /// <summary>
        /// Gets the grid unit.
        /// </summary>
        /// <param name="column">The column.</param>
        /// <param name="row">The row.</param>
        /// <returns></returns>
        public GridUnit GetGridUnit(int column, int row)
        {
            // The grid cell may lie anywhere inside a unit. The layouter resolves it to the unit's
            // coordinates and layout, so every cell of one unit yields the same start position.
            UnitCoordinates coordinates = m_gridLayouter.GetUnitCoordinates(column, row);
            UnitLayout layout = m_gridLayouter.GetUnitLayout(column, row);
            UnitData data = GetUnitData(coordinates, layout.Rows, layout.Columns);
            return new GridUnit(coordinates, data, layout);
        }

        /// <summary>
        /// Gets the grid unit.
        /// </summary>
        /// <param name="startColumn">The start column.</param>
        /// <param name="startRow">The start row.</param>
        /// <param name="endColumn">The end column.</param>
        /// <param name="endRow">The end row.</param>
        /// <returns></returns>
        public List<GridUnit> GetGridUnit(int startColumn, int startRow, int endColumn, int endRow)
        {
            // The corners may be given in any order. They are swapped into ascending order, so (5,
            // 2, 3, 1) scans columns 3 to 5 and rows 1 to 2.
            if ( startColumn > endColumn )
            {
                int temp = startColumn;
                startColumn = endColumn;
                endColumn = temp;
            }
            if ( startRow > endRow )
            {
                int temp = startRow;
                startRow = endRow;
                endRow = temp;
            }
            List<GridUnit> units = new List<GridUnit>();
            // Cells are visited row by row, so units come out in the order of the first cell of
            // each that is reached.
            for ( int row = startRow; row <= endRow; row++ )
            {
                for ( int col = startColumn; col <= endColumn; col++ )
                {
                    GridUnit unit = GetGridUnit(col, row);
                    // Contains compares with GridUnit's Equals. Whether a unit covering several
                    // cells in the range is listed once therefore depends on how GridUnit defines
                    // equality.
                    if ( !units.Contains(unit) )
                    {
                        units.Add(unit);
                    }
                }
            }
            return units;
        }

        /// <summary>
        /// Sets the grid unit.
        /// </summary>
        /// <param name="gridUnit">The grid unit.</param>
        public void SetGridUnit(GridUnit gridUnit)
        {
            // A unit missing its data or layout is ignored silently, because both are needed
            // below.
            if ( gridUnit == null )
            {
                return;
            }
            if ( gridUnit.Data == null )
            {
                return;
            }
            if ( gridUnit.Layout == null )
            {
                return;
            }

            // The layout is registered under the type resolved from the data before the data is
            // written, because SetUnitData looks up the layout through that same type.
            m_gridLayouter.SetGridUnitLayout( gridUnit.Layout, m_gridLayouter.Resolve( gridUnit.Data ) );
            SetUnitData( gridUnit.Data, gridUnit.Coordinates.DataColumn, gridUnit.Coordinates.DataRow );
        }
        
        /// <summary>
        /// Gets the grid coordinates.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public GridSelection GetGridCoordinates(GridUnitType type)
        {
            return m_gridLayouter.GetGridCoordinates(type);
        }

        /// <summary>
        /// Updates the grid view.
        /// </summary>
        public void UpdateGridView()
        {
            m_gridLayouter.UpdateGridView();
        }

        /// <summary>
        /// Set the visibility of a specific data row with both cells 
        /// of this row and headers one.
        /// </summary>
        /// <param name="dataRow">Index of the row to show or to hide</param>
        /// <param name="visible">Visible status of the complete data row</param>
        public void SetRowVisibility( int dataRow, bool visible )
        {
            m_gridLayouter.SetVisibility( dataRow, visible );
        }

        #endregion

        /// <summary>
        /// Holds the mapping between units and grid cells; every layout, coordinate and range
        /// lookup in this class goes through it.
        /// </summary>
        private readonly GridLayouter m_gridLayouter;
        private readonly C1FlexGrid m_grid;
        /// <summary>
        /// Cells drawn with a style named in this set get the grid's own background and content
        /// drawing, with none of the unit colouring below. Borders and note marks still apply.
        /// </summary>
        private static readonly HashSet<string> UntouchedStyles = new HashSet<string>()
                                                      {
                                                          "Highlight",
                                                          "SelectedColumnHeader",
                                                          "SelectedRowHeader",
                                                          "MouseColumnStyle",
                                                          "MouseRowStyle"
                                                      };

        /// <summary>
        /// Names the cell corner that DrawNotesSign places its triangle in; zeroPoint is that
        /// corner.
        /// </summary>
        public enum Corner
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// These cached indexes are kept by UpdateLastVisibleRowColIndex and are -1 when nothing is
        /// visible. The draw handler compares merged ranges against them.
        /// </summary>
        private int m_lastVisibleCol;
        private int m_lastVisibleRow;


        private void m_grid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            C1FlexGrid grid = (C1FlexGrid)sender;
            
            int col = e.Col;
            int row = e.Row;

            // The unit, layout and coordinates are all resolved from the painted cell. unit.Data
            // is null for cells where SetUnitData stored nothing.
            GridUnit unit = GetGridUnit( col, row );
            UnitLayout layout = m_gridLayouter.GetUnitLayout( col, row );
            UnitCoordinates coords = m_gridLayouter.GetUnitCoordinates( col, row );

            UnitData data = unit.Data;
            CellLayout cellLayout = unit.Layout.GetCellLayout( unit.Coordinates.RelativeColumn, unit.Coordinates.RelativeRow );
            // The cell data is looked up by the name of the layout cell at the unit-relative
            // position. It stays null when there is no unit data or no cell layout there.
            CellData? cellData = data != null && cellLayout != null ? data.GetCellData( cellLayout.Name ) : default(CellData?);

            if ( e.Style != null && !UntouchedStyles.Contains( e.Style.Name ) )
            {
                // A dark-gray unit is painted as a solid DarkGray fill over the background, and
                // any cell style, brush, colour or font is skipped.
                if ( data != null && data.IsDarkGray )
                {
                    e.DrawCell( DrawCellFlags.Background );
                    e.Graphics.FillRectangle( Brushes.DarkGray, e.Bounds );
                }
                else
                {
                    if ( cellData.HasValue )
                    {
                        CellData c = cellData.Value;
                        string style = c.Style;
                        CellData c2 = cellData.Value;
                        SolidBrush backGroundColor = c2.Brush;
                        // A named style replaces the event style only when the grid actually has a
                        // style by that name; otherwise the grid's chosen style is kept.
                        if ( !string.IsNullOrEmpty( style ) )
                        {
                            CellStyle cellStyle = grid.Styles[style];
                            if ( cellStyle != null )
                            {
                                e.Style = cellStyle;
                            }
                        }

                        e.DrawCell( DrawCellFlags.Background );

                        // The cell's brush is painted only for Data and FrozenColumn units, and
                        // only when ARGBEquals finds its colour different from the style's back
                        // colour. This avoids a redundant fill.
                        if ( ( data.Type == GridUnitType.Data || data.Type == GridUnitType.FrozenColumn )
                             && backGroundColor != null && !backGroundColor.Color.ARGBEquals( e.Style.BackColor ) )
                        {
                            e.Graphics.FillRectangle( backGroundColor, e.Bounds );
                        }
                    }
                    else
                    {
                        e.DrawCell( DrawCellFlags.Background );
                    }

                    // A styled clone is needed only when the cell has a fore colour or a
                    // non-regular font style. Cloning keeps the change off the style shared by
                    // other cells. For example, a red bold cell gets a clone with a red fore
                    // colour and a bold font.
                    if ( cellData.HasValue
                         && !( cellData.Value.ForeColor.IsEmptyColor() && cellData.Value.FontStyle == FontStyle.Regular ) )
                    {
                        CellStyle cs = e.Style.Clone();
                        if ( !cellData.Value.ForeColor.IsEmptyColor() )
                            cs.ForeColor = cellData.Value.ForeColor;
                        if ( cellData.Value.FontStyle != FontStyle.Regular )
                            cs.Font = new Font( cs.Font, cellData.Value.FontStyle );
                        e.Style = cs;
                    }
                }

                // Content is drawn after the background and any brush fill, so the text sits on
                // top of them.
                e.DrawCell( DrawCellFlags.Content );
            }
            else
            {
                e.DrawCell( DrawCellFlags.Background | DrawCellFlags.Content );
            }
            // The grid border is drawn in both branches before the unit borders, so the lines
            // below paint over it.
            e.DrawCell( DrawCellFlags.Border );

            // The merged range's right and bottom edges are used so that a merged cell reaching
            // the last visible column or row is treated as being at the edge. For example, with
            // last visible column 7 and a merge over columns 5 to 7, mergedRight is 7, which is
            // not less than 7, so no right line is drawn.
            CellRange mergedRange = m_grid.GetMergedRange(row, col);
            int mergedRight = mergedRange.RightCol;
            int mergedBottom = mergedRange.BottomRow;

            if ( layout != null )
            {

                BorderType bt = layout.GetBorder( coords );
                if ( bt.IsFlaggedWith( BorderType.Right ) && mergedRight < m_lastVisibleCol )
                {
                    // The line runs along the cell's last pixel column, from one pixel above the
                    // cell to its last pixel row.
                    e.Graphics.DrawLine( Pens.Black, e.Bounds.Right - 1, e.Bounds.Y - 1, e.Bounds.Right - 1,
                                         e.Bounds.Bottom - 1 );
                }
                if ( bt.IsFlaggedWith( BorderType.Bottom ) && mergedBottom < m_lastVisibleRow )
                {
                    // The end of a section is marked by two Tomato lines on the last two pixel
                    // rows, a 2-pixel band in place of the single black line.
                    if ( data != null && data.IsEndOfSection )
                    {
                        e.Graphics.DrawLine( Pens.Tomato, e.Bounds.X - 1, e.Bounds.Bottom - 1, e.Bounds.Right - 1, e.Bounds.Bottom - 1 );
                        e.Graphics.DrawLine( Pens.Tomato, e.Bounds.X - 1, e.Bounds.Bottom - 2, e.Bounds.Right - 1, e.Bounds.Bottom - 2 );
                    } else 
                    {
                        e.Graphics.DrawLine( Pens.Black, e.Bounds.X - 1, e.Bounds.Bottom - 1, e.Bounds.Right - 1,
                                         e.Bounds.Bottom - 1 );
                    }
                }

                // show warning signs and color red 
                if ( HighlightWarnings && bt != BorderType.None 
                        && data != null && data.Warnings != null && data.Warnings.Count > 0 )
                {
                    DrawBorder( e, bt );
                }

                // Red marks a unit whose Notes is set, and green marks one whose Notes2 is set.
                // Each goes in a corner chosen by the cell's border flags. Reading Notes or Notes2
                // runs its callback when one is set.
                if ( data != null && ShowNotesSign )
                {
                    if ( bt.IsFlaggedWith( FlagType.All, BorderType.Top, BorderType.Right )
                         && !string.IsNullOrEmpty( unit.Data.Notes ) )
                    {
                        DrawNotesSign( e.Graphics, Brushes.Red, new Point( e.Bounds.Right - 1, e.Bounds.Top ), 4,
                                       Corner.TopRight );
                    }
                    if ( bt.IsFlaggedWith( FlagType.All, BorderType.Bottom, BorderType.Right )
                         && !string.IsNullOrEmpty( unit.Data.Notes2 ) )
                    {
                        DrawNotesSign( e.Graphics, Brushes.LawnGreen, new Point( e.Bounds.Right - 1, e.Bounds.Bottom - 1 ), 5,
                                       Corner.BottomRight );
                    }
                }
            }
            // Marking the event handled stops the grid from painting the cell again over this
            // drawing.
            e.Handled = true;
       }

        /// <summary>
        /// Draws red lines just inside the cell on each flagged side. X - 1 - -1 equals X and Top -
        /// 1 - -1 equals Top, so the left and top lines lie on the cell's first pixels. Right - 1 +
        /// -1 and Bottom - 1 + -1 give Right - 2 and Bottom - 2, one pixel inside the black grid
        /// lines drawn at Right - 1 and Bottom - 1. With X = 10, Top = 20 and Right = 60, the Top
        /// and Right flags give a top line from (10, 20) to (58, 20) and a right line starting at
        /// (58, 20).
        /// </summary>
        private static void DrawBorder( OwnerDrawCellEventArgs e, BorderType bt )
        {
            Pen warningPen = Pens.Red;

            if ( bt.IsFlaggedWith( BorderType.Top ) )
            {
                Point p1;
                if ( bt.IsFlaggedWith( BorderType.Left ) )
                {
                    p1 = new Point(e.Bounds.X - 1 - -1, e.Bounds.Top - 1 - -1);
                }
                else
                {
                    p1 = new Point(e.Bounds.X, e.Bounds.Top - 1 - -1);
                }

                Point p2;
                // The top line stops at the inset right line when the right side is flagged;
                // otherwise it runs to Right to join the next cell's top line.
                if ( bt.IsFlaggedWith( BorderType.Right ) )
                {
                    p2 = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Top - 1 - -1);
                }
                else
                {
                    p2 = new Point(e.Bounds.Right, e.Bounds.Top - 1 - -1);
                }
                e.Graphics.DrawLine( warningPen, p1, p2 );
            }
            if ( bt.IsFlaggedWith( BorderType.Bottom ) )
            {
                Point left;
                if ( bt.IsFlaggedWith( BorderType.Left ) )
                {
                    left = new Point(e.Bounds.X - 1 - -1, e.Bounds.Bottom - 1 + -1);
                }
                else
                {
                    left = new Point(e.Bounds.X, e.Bounds.Bottom - 1 + -1);
                }

                Point right;
                if ( bt.IsFlaggedWith( BorderType.Right ) )
                {
                    right = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Bottom - 1 + -1);
                }
                else
                {
                    right = new Point(e.Bounds.Right, e.Bounds.Bottom - 1 + -1);
                }
                e.Graphics.DrawLine( warningPen, left, right );
            }
            if ( bt.IsFlaggedWith( BorderType.Left ) )
            {
                Point p1;
                if ( bt.IsFlaggedWith( BorderType.Top ) )
                {
                    p1 = new Point(e.Bounds.X - 1 - -1, e.Bounds.Top - 1 - -1);
                }
                else if ( bt.IsFlaggedWith( BorderType.Bottom ) )
                {
                    p1 = new Point(e.Bounds.X - 1 - -1, e.Bounds.Top - 1);
                }
                else
                {
                    p1 = new Point(e.Bounds.X - 1 - -1, e.Bounds.Top);
                }

                Point p2;
                if ( bt.IsFlaggedWith( BorderType.Bottom ) )
                {
                    p2 = new Point(e.Bounds.X - 1 - -1, e.Bounds.Bottom - 1 + -1);
                }
                else
                {
                    p2 = new Point(e.Bounds.X - 1 - -1, e.Bounds.Bottom);
                }
                e.Graphics.DrawLine( warningPen, p1, p2 );
            }
            if ( bt.IsFlaggedWith( BorderType.Right ) )
            {
                Point p1;
                if ( bt.IsFlaggedWith( BorderType.Top ) )
                {
                    p1 = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Top - 1 - -1);
                }
                else if ( bt.IsFlaggedWith( BorderType.Bottom ) )
                {
                    p1 = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Top - 1);
                }
                else
                {
                    p1 = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Top);
                }

                Point p2;
                if ( bt.IsFlaggedWith( BorderType.Bottom ) )
                {
                    p2 = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Bottom - 1 + -1);
                }
                else
                {
                    p2 = new Point(e.Bounds.Right - 1 + -1, e.Bounds.Bottom);
                }
                e.Graphics.DrawLine( warningPen, p1, p2 );
            }
        }

        /// <summary>
        /// When a cell is occupied by a big grid, this static method will draw a little notes sign 
        /// so the function user can see if there are notes for other cells.
        /// </summary>
        /// <param name="g">The graphics from OwnerDraw event.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="zeroPoint">The top point of the sign, the point that every 
        /// other point in this sign depends on.</param>
        /// <param name="width">The width of the sign.</param>
        /// <param name="corner">The corner of the cell the sign should be put at.</param>
        public static void DrawNotesSign(Graphics g, Brush brush, Point zeroPoint, int width, GridManager.Corner corner)
        {
            // Each leg of the right triangle is width + 1 long, measured from zeroPoint. Called
            // with width 4 at the top-right corner (R, T), it fills (R, T + 5), (R, T) and (R - 5,
            // T).
            width++;
            Point[] points = new Point[3];
            // zeroPoint is the right-angle vertex. The other two points are placed along the two
            // cell edges that meet at the chosen corner, pointing into the cell.
            points[1] = zeroPoint;
            switch ( corner )
            {
                case Corner.TopLeft:
                    {
                        points[0] = new Point(zeroPoint.X + width, zeroPoint.Y);
                        points[2] = new Point(zeroPoint.X, zeroPoint.Y + width);
                        break;
                    }
                case Corner.TopRight:
                    {
                        points[0] = new Point(zeroPoint.X, zeroPoint.Y + width);
                        points[2] = new Point(zeroPoint.X - width, zeroPoint.Y);
                        break;
                    }
                case Corner.BottomLeft:
                    {
                        points[0] = new Point(zeroPoint.X, zeroPoint.Y - width);
                        points[2] = new Point(zeroPoint.X + width, zeroPoint.Y);
                        break;
                    }
                case Corner.BottomRight:
                    {
                        points[0] = new Point(zeroPoint.X - width, zeroPoint.Y);
                        points[2] = new Point(zeroPoint.X, zeroPoint.Y - width);
                        break;
                    }
            }
            g.FillPolygon(brush, points);
        }
    }
}
