/*
 * Lays out a grid of cell contents and renders it as an HTML table. setLayout sizes every per-cell
 * and per-column array and must run before content, widths, colors or merges are set, since it
 * rebuilds them all. CellMerge stamps one shared span record into each cell of a rectangle, and
 * getCellFormat uses that record to emit only the origin cell, with COLSPAN/ROWSPAN, and skip the
 * cells it covers. getHTMLCode walks rows, then columns. For each emitted cell, format_td gathers
 * width, height, alignment, color and border settings into a cssClass registered through the
 * inherited addCSS, and the returned number becomes the cell id. Widths and heights are stored
 * multiplied by twips and divided again when read.
 */
using System;
using System.Text;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace Jalbeno.Writer.HTML_Writer
{
	public class htmlTable : page_element, ITableelement, ICloneable
	{
		/// <summary>
		/// Cell contents indexed [column, row]; rendering casts each entry to page_element, so
		/// stored objects must derive from it.
		/// </summary>
		protected object[,] table;

		protected string[,] table_css; //the css references made to the cells

		/// <summary>
		/// Width per column, stored as the caller's value times twips, rounded to a whole number.
		/// </summary>
		protected int[] table_width;

		/// <summary>
		/// Minimum height per row, also stored in twips units.
		/// </summary>
		protected double[] tbminRowhigh;

		protected writerColor[,] cell_color;

		protected bool headerAppear;

		protected int tbheader;

		protected string tbautofit;

		protected int tbColumn;

		protected int tbRow;

		/// <summary>
		/// Merge record per cell: every cell of a merged rectangle holds the same record with the
		/// origin's x, y and the spans, while init false marks an unmerged cell.
		/// </summary>
		protected Cell[,] tbCellmerge;

		protected VALIGN[] tbvalign;

		protected string tbalign;

		/// <summary>
		/// Initial capacity of the StringBuilder used by getHTMLCode.
		/// </summary>
		protected int tbbuffer;

		protected int tbwidth;

		/// <summary>
		/// Half of the value callers pass to Border; the Border getter doubles it again.
		/// </summary>
		protected int tbborder;

		/// <summary>
		/// Bottom line width per row, used by format_td on rows other than the bordered last row.
		/// </summary>
		protected int[] tbrline;

		/// <summary>
		/// Right line width per column, used by format_td on columns other than the bordered last
		/// column.
		/// </summary>
		protected int[] tbcline;

		/// <summary>
		/// Written as the cellpadding attribute of the table tag.
		/// </summary>
		private const string paddern = "2";

		private const string padderntb = "70";

		public htmlTable()
		{
			headerAppear = false;
			tbheader = 0;
			tbautofit = "0";
			tbColumn = 0;
			tbRow = 0;
			tbalign = "";
			tbbuffer = 100000;
			tbwidth = 0;
			tbborder = 0;
			setLayout(1, 1);
		}
		/// <summary>
		/// x is the column count and y the row count, both handed to setLayout.
		/// </summary>
		public htmlTable(int x, int y)
		{
			headerAppear = false;
			tbheader = 0;
			tbautofit = "0";
			tbColumn = 0;
			tbRow = 0;
			tbalign = "";
			tbbuffer = 100000;
			tbwidth = 0;
			tbborder = 0;
			setLayout(x, y);
		}
		public void Add(int x, int y, object o)
		{
			addtoCell(x, y, o);
		}
		public void Add(int x, int y, object o, string css)
		{
			addtoCell(x, y, o, css);
		}
		/// <summary>
		/// Stores the highest column and row index and reallocates every grid array, so earlier
		/// content, widths, colors, lines and merges are discarded. Example: setLayout(3, 2) gives
		/// tbColumn 2, tbRow 1 and a 3×2 grid. Every column's vertical alignment starts at Top.
		/// </summary>
		public void setLayout(int x, int y)
		{
			tbColumn = x - 1;
			tbRow = y - 1;
			table = new object[tbColumn + 1, tbRow + 1];
			table_css = new string[tbColumn + 1, tbRow + 1];
			table_width = new int[tbColumn + 1];
			cell_color = new writerColor[tbColumn + 1, tbRow + 1];
			tbminRowhigh = new double[tbRow + 1];

			tbvalign = new VALIGN[tbColumn + 1];
			for (int a = 0; a <= tbColumn; a++)
			{
				tbvalign[a] = VALIGN.Top;
			}
			tbrline = new int[tbRow + 1];
			tbcline = new int[tbColumn + 1];

			tbCellmerge = new Cell[tbColumn + 1, tbRow + 1];
		}
		/// <summary>
		/// Writes into a cell, redirecting a merged cell to the origin named in its merge record.
		/// If the target already holds an object, the new one is added as a child of it through
		/// page_element.Add instead of replacing it.
		/// </summary>
		private void addtoCell(int x, int y, object o)
		{
			// Only upper bounds are checked; a call beyond the grid does nothing.
			if (x <= tbColumn & y <= tbRow)
			{
				if (tbCellmerge[x, y].init == true)
				{
					// A covered cell's own slot is cleared before the write is redirected to the
					// origin.
					if (tbCellmerge[x, y].x != x || tbCellmerge[x, y].y != y)
						table[x, y] = null;
					x = tbCellmerge[x, y].x;
					y = tbCellmerge[x, y].y;
				}
				if (table[x, y] != null)
				{
					((page_element)table[x, y]).Add(o);
				}
				else
				{
					table[x, y] = o;
				}
			}
		}
		/// <summary>
		/// Overwrites the cell content and records the css string, with no merge redirection and no
		/// appending.
		/// </summary>
		private void addtoCell(int x, int y, object o, string css)
		{
			if (x <= tbColumn & y <= tbRow)
			{
				table[x, y] = o;
				table_css[x, y] = css;
			}
		}
		public int Zeilen
		{
			get
			{
				return tbRow + 1;
			}
		}
		public int Spalten
		{
			get
			{
				return tbColumn + 1;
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
		public bool Autofit
		{
			get
			{
				if (tbautofit == "0")
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			set
			{
				if (value == true)
				{
					tbautofit = "1";
				}
				else
				{
					tbautofit = "0";
				}
			}
		}
		/// <summary>
		/// Changes the element code that getCellFormat writes before "&amp;nbsp" into every empty
		/// cell.
		/// </summary>
		public void Replace(string oldValue, string newValue)
		{
			peElementCode = peElementCode.Replace(oldValue, newValue);
		}
		/// <summary>
		/// Writes the table tag with cellpadding, zero spacing and the optional percent width from
		/// format_table, then one tr per row in index order.
		/// </summary>
		public override string getHTMLCode()
		{
			StringBuilder table_string = new StringBuilder(tbbuffer);
			string autofit = "";
			table_string.Append("<table " + autofit + "cellpadding=\"" + paddern + "\" cellspacing=" + "\"0\"" + format_table() + ">\r\n");
			for (int row = 0; row <= tbRow; row++)
			{
				getRowFormat(row, ref table_string);
			}
			table_string.Append("</table>\r\n");

			return table_string.ToString();
		}
		private void getRowFormat(int row, ref StringBuilder RowString)
		{
			RowString.Append("\t<tr>\r\n");
			getCellFormat(row, ref RowString, false);
			RowString.Append("\t</tr>\r\n");
		}
		/// <summary>
		/// Emits one td per column of the row. An unmerged cell always gets one; a merged cell gets
		/// one only when it is the origin of its record. Example: a 2×2 merge at (1,0) emits a td
		/// at (1,0) with COLSPAN=2 ROWSPAN=2 and nothing at (2,0), (1,1) or (2,1).
		/// </summary>
		private void getCellFormat(int row, ref StringBuilder CellFormatString, bool subtable)
		{
			for (int column = 0; column <= tbColumn; column++)
			{
				bool zeichne_Zelle = false;
				Cell zelle;
				Cell zellenmerge;
				string rs = "";
				string cs = "";
				if (tbCellmerge[column, row].init == true)
				{
					// Builds the record as it would read if this cell were the origin; equality
					// with the stored record identifies the origin.
					zelle.x = column;
					zelle.y = row;
					zelle.init = true;
					zelle.cspan = tbCellmerge[column, row].cspan;
					zelle.rspan = tbCellmerge[column, row].rspan;
					zellenmerge = tbCellmerge[column, row];
					if (zelle.Equals(zellenmerge) == true)
					{
						zeichne_Zelle = true;
						if (tbCellmerge[column, row].cspan > 1)
						{
							cs = "COLSPAN=" + tbCellmerge[column, row].cspan + " ";
						}
						if (tbCellmerge[column, row].rspan > 1)
						{
							rs = "ROWSPAN=" + tbCellmerge[column, row].rspan + " ";
						}
					}
					else
					{
						zeichne_Zelle = false;
					}
				}
				else
				{
					zeichne_Zelle = true;
				}

				if (zeichne_Zelle == true)
				{
					CellFormatString.Append("\t\t<td " + cs + rs + format_td(column, row) + ">");
					// Empty cells get the element code plus a non-breaking space, so the cell
					// still renders.
					if (table[column, row] != null)
					{
						getCells(column, row, ref CellFormatString);
					}
					else
					{
						CellFormatString.Append(peElementCode + "&nbsp");
					}
					CellFormatString.Append("</td>\r\n");
				}
			}
		}
		private void getCells(int column, int row, ref StringBuilder CellString)
		{
			CellString.Append(((page_element)table[column, row]).getHTMLCode());
		}
		public void SetColumnTab(int Zeile, TabTyp type, int Prozent)
		{
		}
		/// <summary>
		/// Takes the span as a two-character string: the first digit is the column count, the
		/// second the row count. Example: CellMerge(1, 0, "23") gives bisSpalte 1+2-1=2 and
		/// bisZeile 0+3-1=2. A string shorter than two characters or a non-digit raises an
		/// exception, which is caught and yields 0; otherwise the result is 1.
		/// </summary>
		public int CellMerge(int vonSpalte, int vonZeile, string xy)
		{
			int erfolg = 0;
			try
			{
				int bisSpalte = vonSpalte + Conversions.ToInteger(xy.Substring(0, 1)) - 1;
				int bisZeile = vonZeile + Conversions.ToInteger(xy.Substring(1, 1)) - 1;

				if ((bisZeile > -1) && (bisSpalte > -1))
				{
					CellMerge(vonSpalte, vonZeile, bisSpalte, bisZeile);
				}
				erfolg = 1;
			}
			catch (Exception obsolete)
			{
				ProjectData.SetProjectError(obsolete);
				erfolg = 0;
				ProjectData.ClearProjectError();
			}
			return erfolg;
		}
		/// <summary>
		/// Merges the inclusive rectangle. If any cell in it already belongs to a merge, it returns
		/// 0 and changes nothing. Example: from (1,0) to (2,2) gives cspan 2 and rspan 3.
		/// </summary>
		public int CellMerge(int vonSpalte, int vonZeile, int bisSpalte, int bisZeile)
		{
			int ergebnis = 0;
			Cell merge;
			merge.x = vonSpalte;
			merge.y = vonZeile;
			merge.rspan = bisZeile - vonZeile + 1;
			merge.cspan = bisSpalte - vonSpalte + 1;
			merge.init = true;
			bool free = true;
			for (int column = vonSpalte; column <= bisSpalte; column++)
			{
				for (int row = vonZeile; row <= bisZeile; row++)
				{
					free = free & !tbCellmerge[column, row].init;
				}
			}
			if (free == true)
			{
				// The rectangle is stamped only if start does not exceed end and both corners lie
				// inside the grid.
				if ((bisZeile >= vonZeile) & (bisSpalte >= vonSpalte) & (vonSpalte <= tbColumn) & (vonZeile <= tbRow) & (bisSpalte <= tbColumn) & (bisZeile <= tbRow))
				{
					for (int column = vonSpalte; column <= bisSpalte; column++)
					{
						for (int row = vonZeile; row <= bisZeile; row++)
						{
							tbCellmerge[column, row] = merge;
						}
					}
				}
				ergebnis = 1;
			}
			return ergebnis;
		}
		/// <summary>
		/// Returns the width in caller units of the span starting at cell.x: for an unmerged cell
		/// that column alone, for a merged cell the sum over columns to the right that hold the
		/// same record, stopping at the last column. Example: columns 0 and 1 of widths 3 and 4
		/// merged give 7.
		/// </summary>
		public int get_GetMergedCellwidth(Cell cell)
		{
			int width;
			if (tbCellmerge[cell.x, cell.y].init == false)
			{
				width = (int)Math.Round(get_ColumnWidth(cell.x));
			}
			else
			{
				int newWidth = 0;
				int columnCount = 0;
				do
				{
					newWidth = (int)Math.Round((double)(newWidth + get_ColumnWidth(cell.x + columnCount)));
					columnCount++;
					if ((cell.x + columnCount) > tbColumn)
					{
						break;
					}
				}
				while (tbCellmerge[cell.x, cell.y].Equals(tbCellmerge[cell.x + columnCount, cell.y]) == true);
				width = newWidth;
			}
			return width;
		}
		/// <summary>
		/// Stores half the value and reads back double; 1 is first raised to 2. Examples: set 1
		/// stores 1 and reads 2; set 5 gives 2.5, which Math.Round takes to even 2, reading 4; set
		/// 3 gives 1.5, rounded to 2, reading 4.
		/// </summary>
		public int Border
		{
			get
			{
				return tbborder * 2;
			}
			set
			{
				if (value == 1)
				{
					value = 2;
				}
				tbborder = (int)Math.Round((double)(value / 2d));
			}
		}
		/// <summary>
		/// A column beyond the grid returns the default VALIGN.
		/// </summary>
		public VALIGN get_V_Align(int Spalte)
		{
			VALIGN align = default(VALIGN);
			if (Spalte <= tbColumn)
			{
				align = tbvalign[Spalte];
			}
			return align;
		}
		public void set_V_Align(int Spalte, VALIGN Value)
		{
			if (Spalte <= tbColumn)
			{
				tbvalign[Spalte] = Value;
			}
		}
		public VALIGN V_AlignAll
		{
			set
			{
				for (int Spalte = 0; Spalte <= tbColumn; Spalte++)
				{
					tbvalign[Spalte] = value;
				}
			}
		}
		/// <summary>
		/// Stored as the enum name and applied to every cell by format_td.
		/// </summary>
		public ALIGN align
		{
			set
			{
				tbalign = value.ToString();
			}
		}
		/// <summary>
		/// Sum of all column widths in caller units.
		/// </summary>
		public double getTableWidth
		{
			get
			{
				double wid = 0d;
				for (int Spalte = 0; Spalte <= tbColumn; Spalte++)
				{
					wid = wid + get_ColumnWidth(Spalte);
				}
				return wid;
			}
		}
		public int get_tab_width(int y, int width)
		{
			return table_width[y];
		}
		public void set_tab_width(int y, int width, int Value)
		{
			table_width[y] = Value;
		}
		/// <summary>
		/// Assigns cumulative raw values not multiplied by twips: width 10 with 3 columns yields
		/// 10, 20, 30.
		/// </summary>
		public void set_cell_width(int width)
		{
			int totalWidth = 0;
			for (int x = 0; x <= tbColumn; x++)
			{
				table_width[x] = width + totalWidth;
				totalWidth = totalWidth + width;
			}
		}
		/// <summary>
		/// Table width in percent, written into the table tag when nonzero.
		/// </summary>
		public int width
		{
			get
			{
				return tbwidth;
			}
			set
			{
				tbwidth = value;
			}
		}
		private string format_table()
		{
			string table_style = "";

			if (tbwidth != 0)
			{
				table_style = table_style + "width=\"" + tbwidth + "%\"";
			}
			return table_style;
		}
		/// <summary>
		/// Builds the cssClass for one cell and returns an id attribute "T" plus the number from
		/// addCSS, so cells with equal styles share a number.
		/// </summary>
		private string format_td(int x, int y)
		{
			string border = tbborder.ToString();
			string border_right = tbcline[x].ToString();
			string border_bottom = tbrline[y].ToString();
			string td_style = "";
			cssClass tmpCSS = new cssClass();

			Cell cell = new Cell();
			cell.x = x;
			cell.y = y;
			// The span width is converted back to twips units: a merged width of 7 gives Width
			// 273.
			if (get_GetMergedCellwidth(cell) > 0)
			{
				tmpCSS.Width = get_GetMergedCellwidth(cell) * twips;
			}

			// The stored height is already in twips units and is only rounded.
			if (tbminRowhigh[y] > 0d)
			{
				tmpCSS.Height = (int)Math.Round(tbminRowhigh[y]);
			}
			// Center is written as "middle"; other values use their enum name.
			if (tbvalign[x] > VALIGN.Undefined)
			{
				if (tbvalign[x] == VALIGN.Center)
				{
					tmpCSS.Valign = "middle";
				}
				else
				{
					tmpCSS.Valign = tbvalign[x].ToString();
				}
			}
			if (tbalign != "")
			{
				tmpCSS.Align = tbalign;
			}
			// A cell whose color string equals "000000000" gets no background color.
			if (cell_color[x, y].getColorString() != "000000000")
			{
				tmpCSS.bgcolor = cell_color[x, y];

			}
			// A left border is drawn only on the outer left edge: column 0, or a merged cell whose
			// origin is column 0. Inner vertical lines come from the right borders of the cells to
			// the left.
			if ((x == 0) && (tbborder > 0))
			{
				tmpCSS.Border_left_style = "solid";
				tmpCSS.Border_left_width = Convert.ToInt32(border);
			}
			else if (tbborder > 0 && tbCellmerge[x, y].init == true && tbCellmerge[x, y].x == 0)
			{
				tmpCSS.Border_left_style = "solid";
				tmpCSS.Border_left_width = Convert.ToInt32(border);
			}

			// The last column takes the table border; other columns take their column line width.
			if ((x == tbColumn) && (tbborder > 0))
			{
				tmpCSS.Border_right_style = "solid";
				tmpCSS.Border_right_width = Convert.ToInt32(border);
			}
			else if (tbcline[x] > 0)
			{
				tmpCSS.Border_right_style = "solid";
				tmpCSS.Border_right_width = Convert.ToInt32(border_right);
			}

			// The top border is set only on the first row; inner horizontal lines come from the
			// row lines in the bottom-border branch.
			if ((y == 0) && (tbborder > 0))
			{
				tmpCSS.Border_top_style = "solid";
				tmpCSS.Border_top_width = Convert.ToInt32(border);
			}

			if ((y == tbRow) && (tbborder > 0))
			{
				tmpCSS.Border_bottom_style = "solid";
				tmpCSS.Border_bottom_width = Convert.ToInt32(border);
			}
			else if (tbrline[y] > 0)
			{
				tmpCSS.Border_bottom_style = "solid";
				tmpCSS.Border_bottom_width = Convert.ToInt32(border_bottom);
			}

			return td_style + "id=\"T" + addCSS(tmpCSS).ToString() + "\"";
		}

		/// <summary>
		/// Goes through set_CellColor for every cell of the row, so cells already colored are mixed
		/// rather than replaced.
		/// </summary>
		public void set_RowColor(int y, string Value)
		{
			if (y <= tbRow)
			{
				for (int x = 0; x <= tbColumn; x++)
				{
					set_CellColor(x, y, Value);
				}
			}
		}
		public int get_Columnline(int col)
		{
			int line = default(int);
			if (col <= tbColumn)
			{
				line = tbcline[col];
			}
			return line;
		}
		public void set_Columnline(int col, int Value)
		{
			if (col <= tbColumn)
			{
				tbcline[col] = Value;
			}
		}
		public int get_Rowline(int row)
		{
			int line = default(int);
			if (row <= tbRow)
			{
				line = tbrline[row];
			}
			return line;
		}
		public void set_Rowline(int row, int Value)
		{
			if (row <= tbRow)
			{
				tbrline[row] = Value;
			}
		}
		/// <summary>
		/// Reading returns row 0's line; setting overwrites every row.
		/// </summary>
		public int Rowline
		{
			get { return tbrline[0]; }
			set
			{
				for (int y = 0; y <= tbRow; y++)
					tbrline[y] = value;
			}
		}
		public bool Header
		{
			get
			{
				if (tbheader == 0)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			set
			{
				if (value == true)
				{
					tbheader = 1;
				}
				else
				{
					tbheader = 0;
				}
			}
		}
		/// <summary>
		/// Divides the stored height by twips and rounds to two decimals through text formatting.
		/// set_MinRowHigh stores the value times twips rounded to a whole number: 2 is stored as 78
		/// and reads back as 2.00.
		/// </summary>
		public double get_MinRowHigh(int row)
		{
			return Conversions.ToDouble(Strings.Format(tbminRowhigh[row] / twips, "#0.00"));
		}
		public void set_MinRowHigh(int row, double Value)
		{
			tbminRowhigh[row] = Conversions.ToDouble(Strings.Format(Value * twips, "#0"));
		}
		public double MinRowHighAll
		{
			set
			{
				for (int y = 0; y <= tbRow; y++)
				{
					set_MinRowHigh(y, value);
				}
			}
		}
		/// <summary>
		/// A column beyond the grid reads as width 0.
		/// </summary>
		public double get_ColumnWidth(int x)
		{
			double width = 0d;
			if (x <= tbColumn)
			{
				width = table_width[x] / (double)twips;
			}
			return width;
		}
		public void set_ColumnWidth(int x, double Value)
		{
			if (x <= tbColumn)
			{
				table_width[x] = (int)Math.Round(Value * twips);
			}
		}
		public double ColumnWidthAll
		{
			set
			{
				for (int x = 0; x <= tbColumn; x++)
				{
					table_width[x] = (int)Math.Round(value * twips);
				}
			}
		}
		/// <summary>
		/// Reading returns column 0's line; setting overwrites every column.
		/// </summary>
		public int Columnline
		{
			get { return tbcline[0]; }
			set
			{
				for (int x = 0; x <= tbColumn; x++)
					tbcline[x] = value;
			}
		}
		public string get_CellColor(int x, int y)
		{
			string color = "";
			if ((x <= tbColumn) & (y <= tbRow))
			{
				color = cell_color[x, y].getColorString();
			}
			else
			{
				color = "";
			}
			return color;
		}
		/// <summary>
		/// An uncolored cell gets a new writerColor from the value; later calls mix the value into
		/// the existing color.
		/// </summary>
		public void set_CellColor(int x, int y, string Value)
		{
			if ((x <= tbColumn) & (y <= tbRow))
			{
				if (cell_color[x, y].getColorString() == "000000000")
				{
					cell_color[x, y] = new writerColor(ref Value);
				}
				else
				{
					cell_color[x, y].mixColor(Value);
				}
			}
		}
		public void set_ColumnColor(int x, string Value)
		{
			if (x <= tbColumn)
			{
				for (int y = 0; y <= tbRow; y++)
				{
					set_CellColor(x, y, Value);
				}
			}
		}
		public int Buffer
		{
			get
			{
				return (tbbuffer);
			}
			set
			{
				tbbuffer = value;
			}
		}
		/// <summary>
		/// MemberwiseClone is shallow, so the clone shares every array with the original and a
		/// change to cells in one shows in the other.
		/// </summary>
		public object clone()
		{
			return MemberwiseClone();
		}
		object ICloneable.Clone()
		{
			return this.clone();
		}
		object ITableelement.Clone()
		{
			return this.clone();
		}
		/// <summary>
		/// Only a merge origin holds content, so a covered cell is redirected to its origin before
		/// the lookup.
		/// </summary>
		public object get_GetCellObjectRef(int x, int y)
		{
			if (tbCellmerge[x, y].init == true)
			{
				Cell znr = default(Cell);
				znr.x = tbCellmerge[x, y].x;
				znr.y = tbCellmerge[x, y].y;
				x = znr.x;
				y = znr.y;
			}
			return this.table[x, y];
		}
	}
}
