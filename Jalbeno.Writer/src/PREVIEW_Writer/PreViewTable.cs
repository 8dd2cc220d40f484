/*
 * Keeps a grid of cell contents, merge records, colors, line widths and column widths, then turns
 * it into a C1Preview RenderTable for print preview. Cells are addressed as [column, row], and
 * setLayout stores the highest index rather than the count, so Spalten and Zeilen add one back.
 * CellMerge writes the same Cell record into every slot a block covers. addtoCell and
 * get_GetCellObjectRef use that record to redirect to the block's top-left origin, and initCells
 * uses it to recognize that origin. Content, merges and colors should be set before
 * getPreViewObject runs, because that call scales the stored column widths to the page and builds
 * every cell through initCells.
 */
#pragma warning disable 105
using System;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using C1.C1Preview;
namespace Jalbeno.Writer.PREVIEW_Writer
{
    public class preViewTable : ITableelement, ICloneable, IDisposable
    {
        /// <summary>
        /// One merge record per cell: init is true when the cell lies in a merged block, and x, y,
        /// cspan and rspan then give the block's origin and size.
        /// </summary>
        protected Cell[,] tbCellmerge;
        /// <summary>
        /// Cell content indexed [column, row]; addtoCell sends content for merged cells to the
        /// origin slot.
        /// </summary>
        protected Object[,] table;
        /// <summary>
        /// Column widths, applied as twips by getPreViewObject and summed by getTableWidth.
        /// </summary>
        protected Double[] table_width;
        /// <summary>
        /// Minimum row heights, kept rounded to two decimals by set_MinRowHigh.
        /// </summary>
        protected Double[] tbminRowhigh;
        protected writerColor[,] cell_color;
        /// <summary>
        /// Highest valid column index, one less than the column count; tbRow is the same for rows.
        /// </summary>
        protected int tbColumn;
        protected int tbRow;
        /// <summary>
        /// Per-column tab stop written by SetColumnTab.
        /// </summary>
        protected rtfTab[] column_tab;
        protected int tbwidth;
        protected Boolean headerAppear;
        protected int tbheader;
        /// <summary>
        /// Outer border width, halved in initCells before it is used as a point width.
        /// </summary>
        protected int tbborder;
        /// <summary>
        /// Per-row and per-column inner line widths, halved in initCells like the outer border.
        /// </summary>
        protected int[] tbrline;
        protected int[] tbcline;
        protected Boolean tbautofit;
        protected VALIGN[] tbvalign;
        protected int tbbuffer;
        private const String paddern = "100";
        private const String padderntb = "70";
        private const Double twips = 10.0;
        /// <summary>
        /// RenderTable built by the most recent getPreViewObject call.
        /// </summary>
        private RenderTable rtb;

        /// <summary>
        /// Builds a 1 x 1 table with no border, no header and default widths.
        /// </summary>
        public preViewTable()
        {
            tbColumn = 0;
            tbRow = 0;
            tbwidth = 0;
            headerAppear = false;
            tbheader = 0;
            tbborder = 0;
            tbautofit = false;
            tbbuffer = 100000;
            this.setLayout(1,1);
        }

        /// <summary>
        /// Breite is the column count and Hoehe the row count, both passed straight to setLayout.
        /// </summary>
        public preViewTable(int Breite, int Hoehe)
        {
            tbColumn = 0;
            tbRow = 0;
            tbwidth = 0;
            headerAppear = false;
            tbheader = 0;
            tbborder = 0;
            tbautofit = false;
            tbbuffer = 100000;
            this.setLayout(Breite, Hoehe);
        }

        /// <summary>
        /// Goes through addtoCell, so content for a merged cell lands in its origin and text is
        /// appended to any existing text there.
        /// </summary>
        public void Add(int Spalte, int Zeile, Object o)
        {
            this.addtoCell(Spalte, Zeile, o);
            return;
        }

        /// <summary>
        /// Stores highest indices and sizes every array from them, e.g. Breite 3 and Hoehe 2 give
        /// tbColumn 2, tbRow 1 and 3 x 2 grids; calling it again replaces all content, merges and
        /// colors.
        /// </summary>
        private void setLayout(int Breite, int Hoehe)
        {
            tbColumn = Breite - 1;
            tbRow = Hoehe - 1;
            tbrline = new int[tbRow + 1];
            tbcline = new int[tbColumn + 1];
            table = new Object[tbColumn + 1, tbRow + 1];
            tbCellmerge = new Cell[tbColumn + 1, tbRow + 1];
            table_width = new Double[tbColumn + 1];
            column_tab = new rtfTab[tbColumn + 1];
            cell_color = new writerColor[tbColumn + 1, tbRow + 1];
            tbminRowhigh = new Double[tbRow+1];
            tbvalign = new VALIGN[tbColumn + 1];
            // The defaults are set last because both setters loop over arrays allocated just
            // above.
            this.ColumnWidthAll = 1;
            this.MinRowHighAll = 0.5;
            return;
        }

        /// <summary>
        /// Builds the table from Zeilen and Spalten, shrinks column widths to fit the printable
        /// page width, applies them as twips, then styles and fills each cell through initCells.
        /// </summary>
        public RenderTable getPreViewObject(C1PrintDocument doc)
        {
            this.rtb = new RenderTable(this.Zeilen, this.Spalten);
            // Grid lines are removed and the default border is a white line of width "0", so
            // visible lines come from the per-cell borders set in initCells.
            this.rtb.Style.GridLines.All = LineDef.Empty;
            this.rtb.Style.Borders.All = new LineDef("0", Color.White);
            // The first row group is flagged as page header; headerAppear chooses
            // TableHeaderEnum.All or None for it.
            this.rtb.RowGroups[0, 1].PageHeader = true;
            if (this.headerAppear)
                this.rtb.RowGroups[0, 1].Header = TableHeaderEnum.All;
            else
                this.rtb.RowGroups[0, 1].Header = TableHeaderEnum.None;
            // Prüfen ob Tabelle breiter als Seite
            Double pageWidth = doc.PageLayout.PageSettings.Width.Value / twips - doc.PageLayout.PageSettings.LeftMargin.Value - doc.PageLayout.PageSettings.RightMargin.Value;
            // Every column is scaled by pageWidth / table width, e.g. a 9000 page with two 6000
            // columns gives 0.75 and two 4500 columns; the stored widths change, so a later call
            // starts from the scaled values.
            if (pageWidth < this.getTableWidth)
            {
                Double verh = pageWidth / this.getTableWidth;
                for (int i = 0; i <= Spalten - 1; i++)
                {
                    // Each scaled width is rounded to three decimals through a format string
                    // before being stored.
                    Double h = Convert.ToDouble(Strings.Format(this.get_ColumnWidth(i) * verh, "#0.000"));
                    this.set_ColumnWidth(i, h);
                }
                // Restliche zeichen hänge ich noch an die letzte Spalte (Wegen rundungsfehlern)
                if (pageWidth < this.getTableWidth)
                    this.set_ColumnWidth(Spalten-1, this.get_ColumnWidth(Spalten-1) - (this.getTableWidth - pageWidth));
            }
            rtb.Rows[1].Height = Unit.Auto;

            // Widths are read after scaling, so the RenderTable gets the fitted values.
            for (short s = 0; s <= Spalten - 1; s++)
                rtb.Cols[s].Width = new Unit(this.get_ColumnWidth(s), UnitTypeEnum.Twips);

            for (short z = 0; z <= Zeilen - 1; z++)
                rtb.Rows[z].Height = Unit.Auto;
            rtb.Width = new Unit(this.getTableWidth, UnitTypeEnum.Twips);
            // The loops run from one and convert to zero-based indices; initCells takes the row
            // before the column.
            for (short z = 1; z <= Zeilen; z++)
                for (short s = 1; s <= Spalten; s++)
                {
                    int rowd = z - 1;
                    int cold = s - 1;
                    TableCell rtbCell = rtb.Cells[z - 1, s - 1];
                    this.initCells(rowd, cold, ref rtbCell);
                }
            return rtb;
        }

        /// <summary>
        /// Sets padding, background, spans and borders on one cell, then its content, and hands
        /// back the same TableCell.
        /// </summary>
        private TableCell initCells(int row, int col, ref TableCell C1Cell)
        {
            C1Cell.CellStyle.Padding.Left = new Unit(1, UnitTypeEnum.Mm);
            C1Cell.CellStyle.Padding.Right = new Unit(1, UnitTypeEnum.Mm);

            // Setze Celle an Zeil und Spalte
            if (tbCellmerge[col, row].init == true)
            {
                Cell cell = new Cell();
                cell.x = col;
                cell.y = row;
                cell.init = true;
                cell.cspan = tbCellmerge[col, row].cspan;
                cell.rspan = tbCellmerge[col, row].rspan;
                // The rebuilt record equals the stored one only at the block's origin, where the
                // stored x and y match col and row, so color and spans are applied once there;
                // other cells of the block get neither.
                if (cell.Equals(tbCellmerge[col, row]))
                {
                    if (!cell_color[col, row].isBlack())
                        C1Cell.Style.BackColor = cell_color[col, row].getColor();
                    if (tbCellmerge[col, row].cspan > 1)
                        C1Cell.SpanCols = tbCellmerge[col, row].cspan;
                    if (tbCellmerge[col, row].rspan > 1)
                        C1Cell.SpanRows = tbCellmerge[col, row].rspan;
                }
            }
            else
                if (!cell_color[col, row].isBlack())
                    C1Cell.Style.BackColor = cell_color[col, row].getColor();

            // Border and line widths are halved when positive, e.g. Border 3 gives a 1.5 point
            // line. The left edge takes the outer border on column 0 or on any cell of a block
            // whose origin column is 0, otherwise the column line of col.
            double b = this.tbborder;
            double c = this.tbcline[col];
            double r = this.tbrline[row];
            if (b > 0)
                b /= 2;
            if (c > 0)
                c /= 2;
            if (r > 0)
                r /= 2;
            // Borders
            if (col == 0 && this.tbborder > 0)
                C1Cell.Style.Borders.Left = new LineDef(new Unit(b, UnitTypeEnum.Point), Color.Black);
            else if (this.tbborder > 0 && tbCellmerge[col, row].init == true && tbCellmerge[col, row].x == 0)
                C1Cell.Style.Borders.Left = new LineDef(new Unit(b, UnitTypeEnum.Point), Color.Black);
            else if (this.tbcline[col] > 0)
                C1Cell.Style.Borders.Left = new LineDef(new Unit(c, UnitTypeEnum.Point), Color.Black);

            // Right edge: the outer border on the last column, otherwise the same tbcline[col]
            // used for the left edge, so a column line shows on both sides of its column.
            if (col == tbColumn && this.tbborder > 0)
                C1Cell.Style.Borders.Right = new LineDef(new Unit(b, UnitTypeEnum.Point), Color.Black);
            else if (this.tbcline[col] > 0)
                C1Cell.Style.Borders.Right = new LineDef(new Unit(c, UnitTypeEnum.Point), Color.Black);

            // In row 0 with an outer border, the top gets the border and the bottom the row line
            // if set. In row 0 without one, the top gets the row line width even when it is 0.
            // Other rows take their row line as the bottom.
            if (row == 0 && this.tbborder > 0)
            {
                C1Cell.Style.Borders.Top = new LineDef(new Unit(b, UnitTypeEnum.Point), Color.Black);
                if (tbrline[row] > 0)   
                    C1Cell.Style.Borders.Bottom = new LineDef(new Unit(r, UnitTypeEnum.Point), Color.Black);
            }
            else if (row == 0 && this.tbborder <= 0)
                C1Cell.Style.Borders.Top = new LineDef(new Unit(r, UnitTypeEnum.Point), Color.Black);
            else if (this.tbrline[row] > 0)
                C1Cell.Style.Borders.Bottom = new LineDef(new Unit(r, UnitTypeEnum.Point), Color.Black);

            // The last row's bottom becomes the outer border when there is one, replacing any row
            // line set above.
            if (row == this.tbRow && this.tbborder > 0)
                C1Cell.Style.Borders.Bottom = new LineDef(new Unit(b, UnitTypeEnum.Point), Color.Black);
            else if (this.tbrline[row] > 0)
                C1Cell.Style.Borders.Bottom = new LineDef(new Unit(r, UnitTypeEnum.Point), Color.Black);

            // Content
            if (this.table[col, row] != null)
            {
                // Only preViewText content is rendered; any other object stored in the slot leaves
                // the cell without a render object.
                if (this.table[col, row] is preViewText)
                    C1Cell.RenderObject = (RenderObject)((page_element)this.table[col, row]).getPreViewObject(null);
            }
            else
            {
                // An empty cell gets a one-space paragraph only in the first column; empty cells
                // elsewhere stay without a render object.
                if (col == 0)
                {
                    RenderParagraph rpar = new RenderParagraph();
                    rpar.Content.AddText(" ");
                    C1Cell.RenderObject = rpar;
                }
            }
            return C1Cell;
        }

        /// <summary>
        /// Only upper bounds are checked, so callers must pass non-negative indices; an
        /// out-of-range cell is ignored.
        /// </summary>
        private void addtoCell(int x, int y, Object o)
        {
            if (x <= this.tbColumn & y <= this.tbRow)
            {
                // is cell merged, cell is only a pointer to other cell
                if (this.tbCellmerge[x, y].init == true)
                {
                    // A slot that is not the block's origin is cleared, so content for the block
                    // is kept only at the origin.
                    if (this.tbCellmerge[x, y].x != x || this.tbCellmerge[x, y].y != y)
                        this.table[x, y] = null;
                    // Both coordinates end at the origin: after x moves to the origin column, slot
                    // [x, y] still lies in the same block and holds the same record.
                    x = this.tbCellmerge[x, y].x;
                    y = this.tbCellmerge[x, y].y;
                }
                // Existing preViewText gets o appended; an empty slot stores o; other existing
                // content is kept and o is dropped.
                if (this.table[x, y] != null)
                {
                    if (this.table[x, y] is preViewText)
                    {
                        ((preViewText)(this.table[x, y])).Add(ref o);
                        return;
                    }
                }
                else
                    this.table[x, y] = o;
            }
            return;
        }

        public Boolean AppearHeader
        {
            get { return this.headerAppear; }
            set { this.headerAppear = value; }
        }

        public Boolean Autofit
        {
            get { return this.tbautofit; }
            set { this.tbautofit = value; }
        }

        public int Border
        {
            get { return this.tbborder; }
            set { this.tbborder = value; }
        }

        public int Buffer
        {
            get { return this.tbbuffer; }
            set { this.tbbuffer = value; }
        }

        /// <summary>
        /// Returns an empty string for an out-of-range cell.
        /// </summary>
        public string get_CellColor(int x, int y)
        {
            String color;
            if (x <= this.tbColumn & y <= this.tbRow)
                color = this.cell_color[x, y].getColorString();
            else
                color = "";
            return color;
        }

        /// <summary>
        /// The first call on a cell replaces its color; once its string differs from "000000000",
        /// later calls mix the new value in, so repeated calls blend rather than overwrite.
        /// </summary>
        public void set_CellColor(int x, int y, string Value)
        {
            if (x <= this.tbColumn & y <= this.tbRow)
            {
                if (Operators.CompareString(this.cell_color[x, y].getColorString(), "000000000", false) != 0)
                    this.cell_color[x, y].mixColor(Value);
                else
                    this.cell_color[x, y] = new writerColor(ref Value);
            }
            return;
        }

        /// <summary>
        /// An out-of-range cell yields a new writerColor instead of a stored one.
        /// </summary>
        public writerColor get_CellColorPreView(int x, int y)
        {
            writerColor tmpColor = new writerColor();
            if (x <= this.tbColumn & y <= this.tbRow)
                tmpColor = this.cell_color[x, y];
            return tmpColor;
        }

        /// <summary>
        /// Same replace-or-mix rule as set_CellColor, but the result of mixColor is stored back.
        /// </summary>
        public void set_CellColorPreView(int x, int y, writerColor Value)
        {
            if (x <= this.tbColumn & y <= this.tbRow)
            {
                if (Operators.CompareString(this.cell_color[x, y].getColorString(), "000000000", false) != 0)
                    this.cell_color[x, y] = this.cell_color[x, y].mixColor(Value);
                else
                    this.cell_color[x, y] = Value;
            }
            return;
        }

        /// <summary>
        /// The first two characters of xy are the column and row spans, e.g. (1, 0) with "23"
        /// merges columns 1 to 2 and rows 0 to 2; only one digit per span is read.
        /// </summary>
        public int CellMerge(int vonSpalte, int vonZeile, string xy)
        {
            // string's maximum x,y values
            int returnValue;	
            try
            {
                int bisSpalte = vonSpalte + Conversions.ToInteger(xy.Substring(0, 1)) - 1;
                int bisZeile = vonZeile + Conversions.ToInteger(xy.Substring(1, 1)) - 1;
                if (bisZeile > -1 & bisSpalte > -1)
                    this.CellMerge(vonSpalte, vonZeile, bisSpalte, bisZeile);
                // Returns 1 whenever parsing succeeds, whatever the four-argument overload
                // reports.
                returnValue = 1;
            }
            catch (Exception exc)
            {
                // Any exception, such as a short or non-numeric xy, is swallowed and reported as
                // 0.
                ProjectData.SetProjectError(exc);
                returnValue = 0;
                ProjectData.ClearProjectError();	// eine Fehlermeldung wird gesetzt und unten wieder gelöscht
            }
            return returnValue;
        }

        /// <summary>
        /// Writes one shared Cell record with origin and spans into every slot of the range, which
        /// is what addtoCell, get_GetCellObjectRef and initCells rely on.
        /// </summary>
        public int CellMerge(int vonSpalte, int vonZeile, int bisSpalte, int bisZeile)
        {
            var returnValue = 0;
            Cell cell;		// new cell in Table
            cell.x = vonSpalte;
            cell.y = vonZeile;
            cell.rspan = bisZeile - vonZeile+1 ;
            cell.cspan = bisSpalte - vonSpalte+1 ;
            cell.init = true;

            Boolean freieZelle = true;	// Ziel ist frei
            // Overlap check: one already merged cell in the range makes the merge fail with 0. It
            // runs before the bounds test, so a range reaching beyond the table throws
            // IndexOutOfRangeException.
            for (int i = vonSpalte; i <= bisSpalte; i++)
                for (int j = vonZeile; j <= bisZeile; j++)
                    freieZelle &= (this.tbCellmerge[i, j].init == false);

            if (freieZelle == true)
            {
                if (bisZeile >= vonZeile & bisSpalte >= vonSpalte && vonSpalte <= tbColumn && vonZeile<=tbRow && bisSpalte<=tbColumn && bisZeile<=tbRow)
                {
                    for (int x = vonSpalte; x <= bisSpalte; x++)
                        for (int y = vonZeile; y <= bisZeile; y++)
                            this.tbCellmerge[x, y] = cell;
                }	// alle gesetzten Zellen zeigen auf die Ursprungszelle
                // Returns 1 when all target cells were free, also when the bounds test left the
                // table unchanged.
                returnValue = 1;
            }
            return returnValue;
        }

        /// <summary>
        /// MemberwiseClone copies references, so the clone shares every array and the RenderTable
        /// with this table.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        object ITableelement.Clone()
        {
            return this.Clone();
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Goes through set_CellColor for each row, so colors already set are mixed.
        /// </summary>
        public void set_ColumnColor(int x, string Value)
        {
            if (x <= this.tbColumn)
                for (int i = 0; i <= this.tbRow; i++)
                    this.set_CellColor(x, i, Value);
            return;
        }

        public int Columnline
        {
            // The getter reports only column 0's line; the setter overwrites every column.
            get { return this.tbcline[0]; }
            set
            {
                for (int i = 0; i <= this.tbColumn; i++)
                    this.tbcline[i] = value;
            }
        }

        /// <summary>
        /// Returns 0 for an out-of-range column.
        /// </summary>
        public int get_Columnline(int col)
        {
            int i = 0;
            if (col <= this.tbColumn)
                i = this.tbcline[col];
            return i;
        }

        public void set_Columnline(int col, int Value)
        {
            if (col <= this.tbColumn)
                this.tbcline[col] = Value;
            return;
        }

        public int Rowline
        {
            // The getter reports only row 0's line; the setter overwrites every row.
            get { return this.tbrline[0]; }
            set
            {
                for (int i = 0; i <= this.tbRow; i++)
                    this.tbrline[i] = value;
            }
        }

        public int get_Rowline(int row)
        {
            int i = 0;
            if (row <= this.tbRow)
                i = this.tbrline[row];
            return i;
        }

        public void set_Rowline(int row, int Value)
        {
            if (row <= this.tbRow)
                this.tbrline[row] = Value;
            return;
        }

        /// <summary>
        /// Returns 0 for an out-of-range column, which also ends the sums in getTableWidth and
        /// get_GetMergedCellwidth cleanly.
        /// </summary>
        public Double get_ColumnWidth(int x)
        {
            Double d = 0;
            if (x <= this.tbColumn)
                d = this.table_width[x];
            return d;
        }

        public void set_ColumnWidth(int x, Double Value)
        {
            if (x <= this.tbColumn)
                this.table_width[x] = Value;
            return;
        }

        /// <summary>
        /// Write-only; sets every column to the same width.
        /// </summary>
        public Double ColumnWidthAll
        {
            set
            {
                for (int i = 0; i <= this.tbColumn; i++)
                    this.table_width[i] = value;
            }
        }

        //  Fragt entweder beim table_object ab
        // bzw. Prüft ob die Zelle eine referenz hat, und liefert diese dann zurück
        public object get_GetCellObjectRef(int x, int y)
        {
            // No bounds check here; a merged cell is redirected to its origin's content.
            if (this.tbCellmerge[x, y].init == true)
            {
                Cell cell = new Cell { x = this.tbCellmerge[x, y].x, y = this.tbCellmerge[x, y].y };
                x = cell.x;
                y = cell.y;
            }
            return this.table[x, y];
        }

        // Funktion liefert die gesamte Zellenbreite (bei verbundenen Zellen die Summe)
        public int get_GetMergedCellwidth(Cell cell)
        {
            // An unmerged cell gives its rounded column width. A merged one sums widths rightward
            // while the slots hold the same record, rounding after each step: 1000.4 and 1500.4
            // give 1000, then 2500. Row spans do not count.
            int cellCounter = 0;
            if (this.tbCellmerge[cell.x,cell.y].init == false)
                cellCounter = (int)(Math.Round(this.get_ColumnWidth(cell.x)));
            else
            {
                int csp = 0;
                do
                {
                    cellCounter = (int)Math.Round(cellCounter + this.get_ColumnWidth(cell.x + csp));
                    csp++;
                }

                while (cell.x + csp <= this.tbColumn && this.tbCellmerge[cell.x, cell.y].Equals(this.tbCellmerge[cell.x + csp, cell.y]));
            }

            return cellCounter;
        }

        // Fragt alle Spaltenbreiten ab und gibt die Summe zurück
        public Double getTableWidth
        {
            get
            {
                Double d = 0;
                for (int i = 0; i <= this.tbColumn; i++)
                    d = d + this.get_ColumnWidth(i);
                return d;
            }
        }

        /// <summary>
        /// A 0/1 flag in tbheader, separate from AppearHeader, which getPreViewObject reads.
        /// </summary>
        public Boolean Header
        {
            get
            {
                Boolean booflag;
                if (this.tbheader == 0)
                    booflag = false;
                else
                    booflag = true;
                return booflag;
            }

            set
            {
                if (value == true)
                    this.tbheader = 1;
                else
                    this.tbheader = 0;
                return;
            }
        }

        public Double get_MinRowHigh(int row)
        {
            // Both getter and setter round to two decimals through a format string.
            return Conversions.ToDouble(Strings.Format(this.tbminRowhigh[row], "#0.00"));
        }

        public void set_MinRowHigh(int row, Double Value)
        {
            this.tbminRowhigh[row] = Conversions.ToDouble(Strings.Format(Value, "#0.00"));
            return;
        }

        public double MinRowHighAll
        {
            // Write-only; passes every row through set_MinRowHigh, so rounding applies.
            set
            {
                for (int i = 0; i <= this.tbRow; i++)
                    this.set_MinRowHigh(i, value);
            }
        }

        /// <summary>
        /// Goes through set_CellColor for each column, so colors already set are mixed.
        /// </summary>
        public void set_RowColor(int y, string Value)
        {
            if (y <= this.tbRow)
                for (int i = 0; i <= this.tbColumn; i++)
                    this.set_CellColor(i, y, Value);
            return;
        }

        /// <summary>
        /// Zeile is checked against the column count and indexes column_tab. Prozent is clamped to
        /// 0..100 and applied to the column width minus 200.
        /// </summary>
        public void SetColumnTab(int Zeile, TabTyp type, int Prozent)
        {
            int tabPosition;
            String tabCode = "";
            if (Zeile <= this.tbColumn)
            {
                if (Prozent > 100)
                    Prozent = 100;
                if (Prozent < 0)
                    Prozent = 0;
                tabPosition = (int)Math.Round(this.table_width[Zeile] - 200.0);
                // E.g. width 2200 at 50 percent gives 2000, then 1000.
                tabPosition = (int)Math.Round(tabPosition / 100.0 * Prozent);
                rtfTab rtft = default(rtfTab);
                rtft.tabtx = tabPosition;
                // A TabTyp without a case leaves tabCode empty.
                switch (type)
                {
                    case TabTyp.Tabcenter:
                        tabCode = "tqc";
                        break;
                    case TabTyp.Tableft:
                        tabCode = "tql";
                        break;
                    case TabTyp.Tabright:
                        tabCode = "tqr";
                        break;
                }
                rtft.tabType = tabCode;
                this.column_tab[Zeile] = rtft;
            }
            return;
        }

        /// <summary>
        /// Column count, one more than the highest index tbColumn.
        /// </summary>
        public int Spalten
        {
            get
            {
                return this.tbColumn + 1;
            }
        }

        /// <summary>
        /// An out-of-range column returns VALIGN's default value.
        /// </summary>
        public VALIGN get_V_Align(int Spalte)
        {
            VALIGN v = default(VALIGN);
            if (Spalte <= this.tbColumn)
                v = this.tbvalign[Spalte];
            return v;
        }

        public void set_V_Align(int Spalte, VALIGN Value)
        {
            if (Spalte <= this.tbColumn)
                this.tbvalign[Spalte] = Value;
            return;
        }

        public VALIGN V_AlignAll
        {
            set
            {
                for (int i = 0; i <= this.tbColumn; i++)
                    this.tbvalign[i] = value;
            }
        }

        /// <summary>
        /// Row count, one more than the highest index tbRow.
        /// </summary>
        public int Zeilen
        {
            get
            {
                return this.tbRow + 1;
            }
        }
        /// <summary>
        /// Has no resources to release and does nothing.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
