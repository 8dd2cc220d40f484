/*
 * Builds RTF for a table whose cells hold content objects, as a top-level table or nested inside a
 * parent table's cell. A constructor sizes the grid, Add fills cells and CellMerge joins
 * rectangles. The remaining members set widths, heights, borders, colours, alignment and tab
 * stops. GetRTFCode then writes each row as row format, cell definitions and cell contents. A
 * merge is stored as its anchor cell copied into every covered slot, and content, alignment and
 * colour lookups resolve through that anchor. A cell holding another rtfTable is rendered by
 * GetSubTableCode, which rescales that table to the parent cell and recurses one nesting level
 * deeper.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Text;
using Jalbeno.Writer;

namespace Jalbeno.Writer.RTF_Writer
{
    public class rtfTable : page_element, ITableelement, ICloneable
    {
        /// <summary>
        /// For each cell, the top-left anchor of the merge covering it, with init set; an unmerged
        /// cell holds a default value with init false. All cells of one merge hold equal values,
        /// and the rendering code relies on this when it compares neighbours with Equals.
        /// </summary>
        protected Cell[,] tbCellmerge;
        /// <summary>
        /// Content per cell, indexed [column, row]; a merge's content sits at its anchor slot.
        /// Entries are rendered as page_element, except that rtfTable entries are rendered as
        /// nested tables.
        /// </summary>
        protected object[,] table;
        /// <summary>
        /// Column widths, stored as centimetre values times 587 (2.0 cm gives 1174) and written to
        /// \cellx unchanged, so a stored centimetre is 587 twips, not the 567 of a real one.
        /// </summary>
        protected int[] tbtable_width;
        /// <summary>
        /// Minimum height per row, in the same stored units as the column widths (centimetres times
        /// 587); 0 means no \trrh is written.
        /// </summary>
        protected double[] tbminRowhigh;
        /// <summary>
        /// Per-cell colour-table index returned by addColor; 0 means the cell has no background of
        /// its own.
        /// </summary>
        protected int[,] tbcell_color;
        //Benutze Spalten und Zeilen Abbildung
        protected int tbColumn;
        protected int tbRow;
        /// <summary>
        /// Tab stop per column; a default entry has tabtx 0 and is skipped when cells are written.
        /// </summary>
        protected rtfTab[] column_tab;
        protected int width;
        /// <summary>
        /// When true, row 0 gets \trhdr.
        /// </summary>
        protected bool headerAppear;
        /// <summary>
        /// 1 when Header is set, else 0, and subtracted from the row index for \irowband; the value
        /// -1 makes the row 0 cells centred vertically.
        /// </summary>
        protected int tbheader;
        //Tabellenrand
        protected int tbborder;
        protected int tbrline;
        protected int tbcline;
        //Tabellengröße bestimmung
        protected string tbautofit;
        //Vertikale Ausrichtung
        protected VALIGN[] tbvalign;
        /// <summary>
        /// Initial StringBuilder capacity for the generated code, settable through Buffer.
        /// </summary>
        protected int tbbuffer;
        /// <summary>
        /// Left/right and top/bottom padding written for cells that don't hold a nested table;
        /// nested-table cells get 0.
        /// </summary>
        private const string paddern = "70";
        private const string padderntb = "50";
        /// <summary>
        /// Creates a single-cell table with no borders, no header and autofit off.
        /// </summary>
        public rtfTable() : base()
        {
            tbColumn = 0;
            tbRow = 0;
            width = 0;
            headerAppear = false;
            tbheader = 0;
            tbborder = 0;
            tbrline = 0;
            tbcline = 0;
            tbautofit = "0";
            tbbuffer = 100000;
            this.setLayout(1, 1);
        }

        /// <summary>
        /// Breite is the column count and Hoehe the row count.
        /// </summary>
        public rtfTable(int Breite, int Hoehe) : base()
        {
            tbColumn = 0;
            tbRow = 0;
            width = 0;
            headerAppear = false;
            tbheader = 0;
            tbborder = 0;
            tbrline = 0;
            tbcline = 0;
            tbautofit = "0";
            tbbuffer = 100000;
            this.setLayout(Breite, Hoehe);
        }

        /// <inheritdoc />
        public void Add(int Spalte, int Zeile, object o)
        {
            this.addtoCell(Spalte, Zeile, o);
        }

        /// <summary>
        /// Allocates every per-cell, per-column and per-row array at the new size, then gives each
        /// column 2 cm (1174 stored units).
        /// </summary>
        private void setLayout(int Breite, int Hoehe)
        {
            this.tbColumn = Breite - 1;
            tbRow = Hoehe - 1;
            this.table = new object[this.tbColumn + 1, this.tbRow + 1];
            this.tbCellmerge = new Cell[this.tbColumn + 1, this.tbRow + 1];
            this.tbtable_width = new int[this.tbColumn + 1];
            this.column_tab = new rtfTab[this.tbColumn + 1];
            this.tbcell_color = new int[this.tbColumn + 1, this.tbRow + 1];
            this.tbminRowhigh = new double[this.tbRow + 1];
            this.tbvalign = new VALIGN[this.tbColumn + 1];
            //Breitenberechnung
            this.ColumnWidthAll = 2.0;
        }

        /// <summary>
        /// Stores o in a cell, redirecting a covered cell of a merge to the merge's anchor;
        /// coordinates past the last column or row are ignored. If the target already holds
        /// content, that content must be a page_element, and o is appended to it with Add instead
        /// of replacing it.
        /// </summary>
        private void addtoCell(int x, int y, object o)
        {
            if (x <= this.tbColumn & y <= this.tbRow)
            {
                if (this.tbCellmerge[x, y].init)
                {
                    // A covered non-anchor slot is cleared, so only the anchor holds content for
                    // the merge.
                    if (this.tbCellmerge[x, y].x != x || this.tbCellmerge[x, y].y != y)
                        this.table[x, y] = null;
                    // Every slot in a merge holds the same anchor, so reading y from the anchor
                    // column's slot in this row still yields the anchor row.
                    x = this.tbCellmerge[x, y].x;
                    y = this.tbCellmerge[x, y].y;
                }

                if (this.table[x, y] != null)
                {
                    page_element pe = (page_element)this.table[x, y];
                    pe.Add(ref o);
                }
                else
                {
                    this.table[x, y] = o;
                }
            }
        }

        /// <summary>
        /// Merges from a start cell using a two-digit string, where the first digit is the column
        /// span and the second the row span. For example, vonSpalte 1, vonZeile 0 and xy "23" merge
        /// columns 1 to 2 and rows 0 to 2. Returns 1 once both digits parse, whatever the
        /// four-argument overload returns, and 0 if xy is too short or not numeric.
        /// </summary>
        public int CellMerge(int vonSpalte, int vonZeile, string xy)
        {
            int rvalue;
            try
            {
                int bisSpalte = (vonSpalte + Conversions.ToInteger(xy.Substring(0, 1))) - 1;
                int bisZeile = (vonZeile + Conversions.ToInteger(xy.Substring(1, 1))) - 1;
                // A span of 0 gives an end before the start. At index 0 that end is -1 and the
                // merge is skipped here; elsewhere the four-argument overload's range check writes
                // nothing.
                if ((bisZeile > -1) & (bisSpalte > -1))
                {
                    CellMerge(vonSpalte, vonZeile, bisSpalte, bisZeile);
                }
                rvalue = 1;
            }
            catch (Exception ex)
            {
                rvalue = 0;
            }
            return rvalue;
        }

        /// <inheritdoc />
        public int CellMerge(int vonSpalte, int vonZeile, int bisSpalte, int bisZeile)
        {
            // The merge only goes ahead when no cell in the rectangle already belongs to a merge.
            // rvalue becomes 1 in that case even if the range check then writes nothing, and stays
            // 0 when an overlap is found.
            int rvalue = 0;
            Cell cl = new Cell();
            //Kann dieser Zeller verarbeitet werden
            bool NoMergeInCell = true;
            cl.x = vonSpalte;
            cl.y = vonZeile;
            cl.init = true;
            //Zusammenlegungspositionen einfügen
            for (int i = vonSpalte; i <= bisSpalte; i++)
            {
                for (int j = vonZeile; j <= bisZeile; j++)
                {
                    NoMergeInCell &= !this.tbCellmerge[i, j].init;
                }
            }
            if (NoMergeInCell)
            {
                // Both corners must lie inside the grid, with the end not before the start; every
                // covered slot then receives the same anchor value cl.
                if (bisZeile >= vonZeile & bisSpalte >= vonSpalte & (vonSpalte <= this.tbColumn & vonZeile <= this.tbRow & bisSpalte <= this.tbColumn & bisZeile <= this.tbRow))
                {
                    for (int i = vonSpalte; i <= bisSpalte; i++)
                    {
                        for (int j = vonZeile; j <= bisZeile; j++)
                        {
                            this.tbCellmerge[i, j] = cl;
                        }
                    }
                }
                rvalue = 1;
            }
            return rvalue;
        }

        /// <inheritdoc />
        public void Replace(string oldValue, string newValue)
        {
            // Applies the text replacement to the inherited peElementCode only; cell contents are
            // not touched.
            this.peElementCode = this.peElementCode.Replace(oldValue, newValue);
        }

        public string GetElementCode()
        {
            return "";
        }

        /// <summary>
        /// Renders this table nested inside a cell of Maintable at depth deep, where 2 is the first
        /// nesting level. It first divides the parent row's minimum height evenly over its own rows
        /// (3.0 cm over 3 rows gives 1.0 cm each). It then rescales its column widths to the parent
        /// cell; both changes are written into this table's own settings.
        /// </summary>
        public string GetSubTableCode(rtfTable Maintable, int mainrow, int deep, Cell cell)
        {
            var CellString = new StringBuilder(this.tbbuffer);
            if (Maintable.get_MinRowHigh(mainrow) > 0.0)
            {
                this.MinRowHighAll = Maintable.get_MinRowHigh(mainrow) / (double)this.Zeilen;
            }
            // Column widths are rescaled so the whole table fills the parent cell less 180 twips;
            // the parent cell width in centimetres is converted to stored units before the 180 is
            // taken off.
            double faktor = ((Maintable.get_GetMergedCellwidth(cell) * 587d - 180d) / 587d / this.getTableWidth);
            // Example: a parent cell of 4 cm and two 2 cm columns give faktor (2348 - 180) / 587 /
            // 4, about 0.923. Each column becomes 2 * 0.923 = 1.85, which is rounded to the whole
            // number 2 before set_ColumnWidth stores it.
            for (int k = 0, lastColumn = this.tbColumn; k <= lastColumn; k++)
            {
                this.set_ColumnWidth(k, (int)Math.Round(this.get_ColumnWidth(k) * faktor));
            }
            for (int j = 0, lastRow = this.tbRow; j <= lastRow; j++)
            {
                this.getSubTableCells(j, ref CellString, deep);
                CellString.Append("{\\nonesttables\\par}" + "\\pard" + "\r\n" + "\\intbl\\itap" + deep.ToString() + "\r\n");
                CellString.Append("{\\*\\nesttableprops" + "\r\n");
                this.getRowFormat(j, ref CellString);
                this.getCellFormat(j, ref CellString, true);
                CellString.Append("\\nestrow}" + "\r\n" + "{\\nonesttables\\par}" + "\\pard" + "\r\n");
            }
            return CellString.ToString();
        }

        /// <summary>
        /// Renders a top-level table: each row gets its \trowd row format, one cell definition per
        /// visible cell, then the cell contents and \row. The trailing \pard resets paragraph
        /// properties so text after the table is not in a cell.
        /// </summary>
        public override string GetRTFCode()
        {
            var CellString = new StringBuilder(this.tbbuffer);
            CellString.Append("{\\par}");
            for (int j = 0, lastRow = this.tbRow; j <= lastRow; j++)
            {
                this.getRowFormat(j, ref CellString);
                this.getCellFormat(j, ref CellString, false);
                this.getCells(j, ref CellString);
                CellString.Append("\\row" + "\r\n" + "\r\n");
            }
            CellString.Append("\\pard");
            return CellString.ToString();
        }

        /// <summary>
        /// Writes the row properties: row index, and band index shifted by tbheader (row 0 becomes
        /// band -1 when Header is set). It also writes \lastrow on the final row, fixed gap, left
        /// offset and padding, the minimum height, \trhdr for row 0 when AppearHeader is set, and
        /// the autofit flag.
        /// </summary>
        private void getRowFormat(int row, ref StringBuilder CellString)
        {
            //Zeile
            CellString.Append("\\trowd" + "\\irow" + row.ToString() + "\\irowband" + (row - this.tbheader).ToString());
            if (row == this.tbRow)
                CellString.Append("\\lastrow");
            CellString.Append("\\trgaph70" + "\\trleft0" + "\\trftsWidth1" + "\\trftsWidthB3" + "\\trftsWidthA3");
            // The height is written in stored units, so 1.0 cm appears as \trrh587.
            if (this.tbminRowhigh[row] > 0.0)
                CellString.Append("\\trrh" + this.tbminRowhigh[row].ToString());
            if (row == 0 && this.headerAppear == true)
                CellString.Append("\\trhdr");
            CellString.Append("\\trautofit" + this.tbautofit);
            CellString.Append("\\trpaddl100" + "\\trpaddr100" + "\\trpaddt50" + "\\trpaddb50" + "\\trpaddfl3" + "\\trpaddft3" + "\\trpaddfr3" + "\\trpaddfb3" + "\r\n");
        }
        /// <summary>
        /// Writes one cell definition per visible cell of a row. Columns of a horizontal merge are
        /// collapsed: widths accumulate in breite, and a definition is written only at the run's
        /// last column, with \cellx set to the right edge so far. Example: three 1174 columns with
        /// columns 0 and 1 merged give \cellx2348 at column 1 and \cellx3522 at column 2. getCells
        /// emits one cell at the first column of each run, so the counts match.
        /// </summary>
        private void getCellFormat(int row, ref StringBuilder CellString, bool subtable)
        {
            Cell cell = new Cell();
            // Border widths are the stored settings times 10, so Border 2 writes \brdrw20. The
            // local tbcline and tbrline strings hide the fields of the same name below.
            string borderwidth = (this.tbborder * 10).ToString();
            string tbcline = (this.tbcline * 10).ToString();
            string tbrline = (this.tbrline * 10).ToString();
            int breite = 0;
            int vCell;
            for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
            {
                if (this.tbCellmerge[j, row].init)
                {
                    cell = this.tbCellmerge[j, row];
                }
                else
                {
                    cell.x = j;
                    cell.y = row;
                    cell.init = false;
                }

                breite += this.tbtable_width[j];
                // A definition is due at the last column, at any unmerged column, or where the
                // next column belongs to a different merge.
                if (j == this.tbColumn || this.tbCellmerge[j, row].init == false || !this.tbCellmerge[j, row].Equals(this.tbCellmerge[j + 1, row]))
                {
                    if (this.tbCellmerge[j, row].init)
                    {
                        // \clvmgf marks the first row of a vertical merge: the row below shares
                        // the merge and, past row 0, the row above does not. \clvmrg marks each
                        // following row. Row 0 and the last row are tested separately so that row
                        // - 1 and row + 1 stay inside the grid.
                        if (row == 0 & this.tbRow > 0 && this.tbCellmerge[j, row + 1].Equals(this.tbCellmerge[j, row]))
                        {
                            CellString.Append("\\clvmgf" + "\r\n");
                        }
                        if ((row != 0 & row != this.tbRow && this.tbCellmerge[j, row + 1].Equals(this.tbCellmerge[j, row])) && !this.tbCellmerge[j, row - 1].Equals(this.tbCellmerge[j, row]))
                        {
                            CellString.Append("\\clvmgf" + "\r\n");
                        }
                        if (row != 0 && this.tbCellmerge[j, row - 1].Equals(this.tbCellmerge[j, row]))
                        {
                            CellString.Append("\\clvmrg" + "\r\n");
                        }
                    }

                    // When tbheader is -1, row 0 is centred. Otherwise the alignment comes from
                    // the column setting, using the anchor column for a merged cell and top for
                    // any other value.
                    if (row == 0 && this.tbheader == -1)
                    {
                        CellString.Append("\\clvertalc" + "\r\n");
                    }
                    else
                    {
                        if (this.tbCellmerge[j, row].init)
                        {
                            vCell = this.tbCellmerge[j, row].x;
                        }
                        else
                        {
                            vCell = j;
                        }

                        switch (this.tbvalign[vCell])
                        {
                            case VALIGN.Top:
                                {
                                    CellString.Append("\\clvertalt" + "\r\n");
                                    break;
                                }

                            case VALIGN.Center:
                                {
                                    CellString.Append("\\clvertalc" + "\r\n");
                                    break;
                                }

                            case VALIGN.Bottom:
                                {
                                    CellString.Append("\\clvertalb" + "\r\n");
                                    break;
                                }

                            default:
                                {
                                    CellString.Append("\\clvertalt" + "\r\n");
                                    break;
                                }
                        }
                    }

                    // A left outer border goes on column 0 and on a merged cell anchored in column
                    // 0, whose definition is written at a later column j. Other left and right
                    // edges get the inner column line. Top and bottom outer borders go on row 0
                    // and the last row; other rows get the inner row line.
                    if (j == 0 && this.tbborder > 0)
                    {
                        CellString.Append("\\clbrdrl\\brdrs\\brdrw" + borderwidth + "\r\n");
                    }
                    else if (this.tbborder > 0 && this.tbCellmerge[j, row].init && this.tbCellmerge[j, row].x == 0)
                    {
                        CellString.Append("\\clbrdrl\\brdrs\\brdrw" + borderwidth + "\r\n");
                    }
                    else if (this.tbcline > 0)
                    {
                        CellString.Append("\\clbrdrl\\brdrs\\brdrw" + tbcline + "\r\n");
                    }
                    if (j == this.tbColumn && this.tbborder > 0)
                    {
                        CellString.Append("\\clbrdrr\\brdrs\\brdrw" + borderwidth + "\r\n");
                    }
                    else if (this.tbcline > 0)
                    {
                        CellString.Append("\\clbrdrr\\brdrs\\brdrw" + tbcline + "\r\n");
                    }
                    if (row == 0 && this.tbborder > 0)
                    {
                        CellString.Append("\\clbrdrt\\brdrs\\brdrw" + borderwidth + "\r\n");
                    }
                    else if (this.tbrline > 0)
                    {
                        CellString.Append("\\clbrdrt\\brdrs\\brdrw" + tbrline + "\r\n");
                    }
                    if (row == this.tbRow && this.tbborder > 0)
                    {
                        CellString.Append("\\clbrdrb\\brdrs\\brdrw" + borderwidth + "\r\n");
                    }
                    else if (this.tbrline > 0)
                    {
                        CellString.Append("\\clbrdrb\\brdrs\\brdrw" + tbrline + "\r\n");
                    }
                    // A cell without a colour of its own takes its merge anchor's colour index.
                    if (this.tbcell_color[j, row] != 0)
                    {
                        CellString.Append("\\clcbpat" + this.tbcell_color[j, row].ToString());
                    }
                    else if (this.tbCellmerge[j, row].init & this.tbcell_color[this.tbCellmerge[j, row].x, this.tbCellmerge[j, row].y] != 0)
                    {
                        CellString.Append("\\clcbpat" + this.tbcell_color[this.tbCellmerge[j, row].x, this.tbCellmerge[j, row].y].ToString());
                    }
                    // \clftsWidth3 declares the preferred width in twips: the merged width in
                    // whole centimetres times twips, while \cellx uses the stored widths.
                    CellString.Append("\\clftsWidth3" + "\\clwWidth" + (this.get_GetMergedCellwidth(cell) * twips).ToString());
                    //is table?
                    if (this.table[j, row] != null && Operators.CompareString(this.table[j, row].GetType().Name.ToString(), "rtfTable", false) == 0)
                    {
                        CellString.Append("\\clpadl0" + "\\clpadt0" + "\\clpadr0" + "\\clpadb0");
                    }
                    else
                    {
                        CellString.Append("\\clpadl" + paddern + "\\clpadt" + padderntb + "\\clpadr" + paddern + "\\clpadb" + padderntb);
                    }
                    CellString.Append("\\clpadfl3" + "\\clpadft3" + "\\clpadfr3" + "\\clpadfb3" + "\r\n");
                    CellString.Append("\\cellx" + breite.ToString() + "\r\n");
                }
            }
        }

        /// <summary>
        /// Writes the contents of each visible cell of a row, one \cell per definition from
        /// getCellFormat. The column condition fires at column 0, at unmerged columns, at an
        /// anchor, and at a merged column whose merge differs from the one to its left. That is the
        /// first column of each horizontal run.
        /// </summary>
        private void getCells(int row, ref StringBuilder CellString)
        {
            Cell cell = new Cell();
            bool addBorder;
            for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
            {
                cell.x = j;
                cell.y = row;
                cell.init = true;
                // The Convert.ToInt16 term is -1 exactly when init is true.
                if (j == 0 || this.tbCellmerge[j, row].init == false || this.tbCellmerge[j, row].Equals(cell) || Convert.ToInt16(-Convert.ToInt16(this.tbCellmerge[j, row].init)) == -1 & !this.tbCellmerge[j, row].Equals(this.tbCellmerge[j - 1, row]))
                {
                    addBorder = false;
                    // Only an anchor reads its slot as the merge content. Covered cells, such as
                    // the lower rows of a vertical merge, read their own slot, which addtoCell
                    // never fills.
                    if (this.tbCellmerge[j, row].Equals(cell))
                    {
                        cell.x = this.tbCellmerge[j, row].x;
                        cell.y = this.tbCellmerge[j, row].y;
                    }

                    if (this.table[cell.x, cell.y] != null)
                    {
                        switch (this.table[cell.x, cell.y].GetType().Name.ToString())
                        {
                            // A nested table is written at depth 2 using this table's row,
                            // followed by an empty paragraph that closes the outer cell.
                            case "rtfTable":
                            {
                                CellString.Append(((rtfTable)this.table[cell.x, cell.y]).GetSubTableCode(this, cell.y, 2, cell) + "\r\n");
                                CellString.Append("\\intbl{}" + "\\cell" + "\r\n");
                                break;
                            }

                            // Break is set to 0 on the text element itself before rendering. A
                            // column tab stop opens a group before the text, and addBorder closes
                            // it after \cell.
                            case "rtfText":
                            {
                                ((rtfText)this.table[cell.x, cell.y]).Break = 0;
                                CellString.Append("\\intbl ");
                                if (this.column_tab[j].tabtx > 0)
                                {
                                    CellString.Append("{" + column_tab[j].getrtfTAB());
                                    addBorder = true;
                                }

                                CellString.Append(((page_element)this.table[cell.x, cell.y]).GetRTFCode() + "\\cell" + "\r\n");
                                break;
                            }

                            default:
                            {
                                CellString.Append("\\intbl " + ((page_element)this.table[cell.x, cell.y]).GetRTFCode() + "\\cell" + "\r\n");
                                break;
                            }
                        }
                    }
                    else
                    {
                        CellString.Append("\\intbl{}" + "\\cell" + "\r\n");
                    }
                    if (addBorder)
                        CellString.Append("}");
                }
            }
        }

        /// <summary>
        /// Writes the cells of one row of a nested table. Each cell is prefixed with \intbl\itap
        /// and the depth, wrapped in its own group and ended with \nestcell. The column condition
        /// and anchor lookup match getCells, and a deeper table recurses with deep + 1. Unlike
        /// getCells, the tab group opens for any content, including empty cells.
        /// </summary>
        private void getSubTableCells(int row, ref StringBuilder CellString, int deep)
        {
            Cell cell = new Cell();
            bool addBorder;
            for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
            {
                cell.x = j;
                cell.y = row;
                cell.init = true;
                if (j == 0 || this.tbCellmerge[j, row].init == false || this.tbCellmerge[j, row].Equals(cell) || Convert.ToInt16(-Convert.ToInt16(this.tbCellmerge[j, row].init)) == -1 & !this.tbCellmerge[j, row].Equals(this.tbCellmerge[j - 1, row]))
                {
                    addBorder = false;
                    CellString.Append("\\intbl" + "\\itap" + deep.ToString());
                    if (this.column_tab[j].tabtx > 0)
                    {
                        CellString.Append("{" + this.column_tab[j].getrtfTAB());
                        addBorder = true;
                    }

                    if (this.tbCellmerge[j, row].Equals(cell))
                    {
                        cell.x = this.tbCellmerge[j, row].x;
                        cell.y = this.tbCellmerge[j, row].y;
                    }

                    if (this.table[cell.x, cell.y] != null)
                    {
                        switch (this.table[cell.x, cell.y].GetType().Name.ToString())
                        {
                            case "rtfTable":
                            {
                                CellString.Append("{" + ((rtfTable)this.table[cell.x, cell.y]).GetSubTableCode(this, cell.y, deep + 1, cell) + "}" + "\\nestcell" + "\r\n");
                                break;
                            }

                            case "rtfText":
                            {
                                ((rtfText)this.table[cell.x, cell.y]).Break = 0;
                                CellString.Append("{" + ((page_element)this.table[cell.x, cell.y]).GetRTFCode() + "}" + "\\nestcell" + "\r\n");
                                break;
                            }

                            default:
                            {
                                CellString.Append("{" + ((page_element)this.table[cell.x, cell.y]).GetRTFCode() + "}" + "\\nestcell" + "\r\n");
                                break;
                            }
                        }
                    }
                    else
                    {
                        CellString.Append("{}" + "\\nestcell" + "\r\n");
                    }
                    if (addBorder)
                        CellString.Append("}");
                }
            }
        }

        /// <summary>
        /// Sets a tab stop for the column with index Zeile, at a percentage clamped to 0–100 of the
        /// column width less 200 stored units. Example: a 1174 column at 50 gives (1174 - 200) /
        /// 100 * 50 = 487. The position is fixed when called, so later width changes, including a
        /// nested table's rescale, don't move it. A TabTyp other than the three handled leaves the
        /// type empty.
        /// </summary>
        public void SetColumnTab(int Zeile, TabTyp type, int Prozent)
        {
            int tabprosent;
            string rType = "";
            if (Zeile <= this.tbColumn)
            {
                if (Prozent > 100)
                    Prozent = 100;
                if (Prozent < 0)
                    Prozent = 0;
                // Prozentgerechte Beziehnung zum Feld:
                tabprosent = this.tbtable_width[Zeile] - 200;
                tabprosent = (int)Math.Round(tabprosent / 100d * Prozent);
                var columnTab = new rtfTab();
                columnTab.tabtx = tabprosent;
                switch (type)
                {
                    case TabTyp.Tabcenter:
                        {
                            rType = "tqc";
                            break;
                        }

                    case TabTyp.Tableft:
                        {
                            rType = "tql";
                            break;
                        }

                    case TabTyp.Tabright:
                        {
                            rType = "tqr";
                            break;
                        }
                }
                columnTab.tabType = rType;
                this.column_tab[Zeile] = columnTab;
            }
        }

        // Zeilenbezogen:
        public int Zeilen
        {
            get
            {
                return this.tbRow + 1;
            }
        }

        public int Spalten
        {
            get
            {
                return this.tbColumn + 1;
            }
        }

        public int Border
        {
            get
            {
                return this.tbborder;
            }
            set
            {
                this.tbborder = value;
            }
        }
        public int Rowline
        {
            get { return this.tbrline; }
            set { this.tbrline = value; }
        }

        public int get_Columnline(int col)
        {
            return 0;
        }

        public void set_Columnline(int col, int Value)
        {
        }

        public int get_Rowline(int row)
        {
            return 0;
        }

        public void set_Rowline(int row, int Value)
        {
        }

        /// <summary>
        /// Sets the same minimum height in centimetres on every row; there is no getter.
        /// </summary>
        public double MinRowHighAll
        {
            set
            {
                for (int j = 0, lastRow = this.tbRow; j <= lastRow; j++)
                {
                    this.set_MinRowHigh(j, value);
                }
            }
        }

        public double get_MinRowHigh(int row)
        {
            // Converts stored units back to centimetres, rounded to two decimals through a
            // formatted string (587 gives 1.00). The text round trip uses the current culture's
            // number format.
            return Conversions.ToDouble(Strings.Format(this.tbminRowhigh[row] / 587.0, "#0.00"));
        }

        public void set_MinRowHigh(int row, double Value)
        {
            // Stores Value * 587 rounded to a whole number, so 2.0 cm is stored as 1174.
            this.tbminRowhigh[row] = Conversions.ToDouble(Strings.Format(Value * 587.0, "#0"));
        }

        /// <inheritdoc />
        public double getTableWidth
        {
            // Sums the column widths in centimetres, each already rounded to two decimals by
            // get_ColumnWidth.
            get
            {
                double tw = 0.0;
                for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
                {
                    tw += this.get_ColumnWidth(j);
                }
                return tw;
            }
        }

        /// <summary>
        /// Returns a cell's width in whole centimetres. For a merged cell it sums columns from
        /// cell.x rightwards while they share the merge of cell.x in row cell.y, so cell should be
        /// the anchor. Example: merged columns of 2.0 and 1.4 cm give 3.4, returned as 3.
        /// </summary>
        public int get_GetMergedCellwidth(Cell cell)
        {
            double mergedwidth;
            int rvalue;
            if (this.tbCellmerge[cell.x, cell.y].init == false)
            {
                rvalue = (int)Math.Round(this.get_ColumnWidth(cell.x));
            }
            else
            {
                mergedwidth = 0.0;
                int k = 0;
                do
                {
                    mergedwidth += this.get_ColumnWidth(cell.x + k);
                    k += 1;
                }
                while (cell.x + k <= this.tbColumn && this.tbCellmerge[cell.x, cell.y].Equals(this.tbCellmerge[cell.x + k, cell.y]));
                rvalue = (int)Math.Round(mergedwidth);
            }
            return rvalue;
        }

        /// <summary>
        /// Returns 0 for an index past the last column; a stored 1174 gives 2.00.
        /// </summary>
        public double get_ColumnWidth(int x)
        {
            double result = default;
            if (x <= this.tbColumn)
                result = Conversions.ToDouble(Strings.Format(this.tbtable_width[x] / 587.0, "#0.00"));
            return result;
        }

        /// <summary>
        /// Indexes past the last column are ignored.
        /// </summary>
        public void set_ColumnWidth(int x, double Value)
        {
            if (x <= this.tbColumn)
                this.tbtable_width[x] = (int)Math.Round(Conversions.ToDouble(Strings.Format(Value * 587.0, "#0")));
        }

        /// <summary>
        /// Sets every column to the same width; setLayout uses it to give each column 2 cm.
        /// </summary>
        public double ColumnWidthAll
        {
            set
            {
                for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
                {
                    this.set_ColumnWidth(j, value);
                }
            }
        }

        /// <summary>
        /// Kept as the text written after \trautofit, "1" or "0".
        /// </summary>
        public bool Autofit
        {
            get
            {
                bool result;
                if (Operators.CompareString(this.tbautofit, "0", false) == 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }

            set
            {
                if (value)
                {
                    this.tbautofit = "1";
                }
                else
                {
                    this.tbautofit = "0";
                }
            }
        }

        /// <summary>
        /// Alignment is kept per column only; merged cells use their anchor column's value.
        /// </summary>
        public VALIGN V_AlignAll
        {
            set
            {
                for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
                {
                    this.tbvalign[j] = value;
                }
            }
        }

        /// <summary>
        /// Out-of-range columns return default(VALIGN).
        /// </summary>
        public VALIGN get_V_Align(int Spalte)
        {
            var result = default(VALIGN);
            if (Spalte <= this.tbColumn)
                result = this.tbvalign[Spalte];
            return result;
        }

        public void set_V_Align(int Spalte, VALIGN Value)
        {
            if (Spalte <= this.tbColumn)
                this.tbvalign[Spalte] = Value;
        }

        public int Columnline
        {
            get { return this.tbcline; }
            set { this.tbcline = value; }
        }

        /// <summary>
        /// Affects only the \irowband numbering, where 1 shifts row 0 to band -1; AppearHeader
        /// controls \trhdr.
        /// </summary>
        public bool Header
        {
            get
            {
                bool result;
                if (this.tbheader == 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                return result;
            }

            set
            {
                if (value == true)
                {
                    this.tbheader = 1;
                }
                else
                {
                    this.tbheader = 0;
                }
            }
        }

        public bool AppearHeader
        {
            get
            {
                return headerAppear;
            }

            set
            {
                headerAppear = value;
            }
        }

        /// <summary>
        /// Goes through set_CellColor, so cells that already have a colour pass it together with
        /// Value to addColor.
        /// </summary>
        public void set_RowColor(int y, string Value)
        {
            if (y <= this.tbRow)
            {
                for (int j = 0, lastColumn = this.tbColumn; j <= lastColumn; j++)
                {
                    this.set_CellColor(j, y, Value);
                }
            }
        }

        public void set_ColumnColor(int x, string Value)
        {
            if (x <= this.tbColumn)
            {
                for (int j = 0, lastRow = this.tbRow; j <= lastRow; j++)
                {
                    this.set_CellColor(x, j, Value);
                }
            }
        }

        /// <summary>
        /// Returns the stored colour-table index as text, not the colour itself, or "" when out of
        /// range.
        /// </summary>
        public string get_CellColor(int x, int y)
        {
            string result;
            if (x <= this.tbColumn & y <= this.tbRow)
            {
                result = Conversions.ToString(this.tbcell_color[x, y]);
            }
            else
            {
                result = "";
            }
            return result;
        }

        /// <summary>
        /// A cell without a colour gets the index addColor returns for Value. A cell with one looks
        /// up its old colour at index - 1 in the shared peColor_elements list, using black when
        /// that entry is null. It then passes the old colour string and Value to addColor, and the
        /// returned index replaces the old one.
        /// </summary>
        public void set_CellColor(int x, int y, string Value)
        {
            if (x <= this.tbColumn & y <= this.tbRow)
            {
                if (this.tbcell_color[x, y] > 0)
                {
                    object colorElement = page_element.peColor_elements[this.tbcell_color[x, y] - 1];
                    writerColor oldColor = colorElement == null ? default(writerColor) : (writerColor)colorElement;
                    this.tbcell_color[x, y] = addColor(oldColor.getColorString(), Value);
                }
                else
                {
                    this.tbcell_color[x, y] = addColor(Value);
                }
            }
        }

        /// <summary>
        /// Returns the content object for a cell, resolving a merged cell to its anchor;
        /// coordinates are not range-checked, so an index outside the grid throws.
        /// </summary>
        public object get_GetCellObjectRef(int x, int y)
        {
            if (this.tbCellmerge[x, y].init)
            {
                Cell cell = new Cell();
                cell.x = this.tbCellmerge[x, y].x;
                cell.y = this.tbCellmerge[x, y].y;
                x = cell.x;
                y = cell.y;
            }

            return this.table[x, y];
        }

        public int Buffer
        {
            get
            {
                return this.tbbuffer;
            }
            set
            {
                this.tbbuffer = value;
            }
        }

        /// <summary>
        /// MemberwiseClone copies only the fields, so the clone shares every array (contents,
        /// merges, widths, colours) with this table, and changes made through one show in the
        /// other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
