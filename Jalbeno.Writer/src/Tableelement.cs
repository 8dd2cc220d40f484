/*
 * Output-independent table facade. The constructor picks one concrete writer table for the chosen
 * output type, and every member forwards to it. getObjectRef hands out that inner table, which Add
 * of another Tableelement places in a cell when this facade is nested. Clone copies the facade and
 * then replaces the inner reference with the inner table's own clone, choosing the cast by the
 * stored output type.
 */
namespace Jalbeno.Writer
{
    public class Tableelement : IObjectReference, ITableelement, System.ICloneable
    {
        /// <summary>
        /// Fixed at construction; Clone reads it to choose the inner table's cast.
        /// </summary>
        protected OutputType TYP;
        /// <summary>
        /// Stays null when the output type matches none of the three cases, and every member call
        /// then throws NullReferenceException.
        /// </summary>
        protected ITableelement TObj;

        /// <summary>
        /// Default table of one by one.
        /// </summary>
        public Tableelement(OutputType Format) : this(Format, 1, 1)
        {
        }

        /// <summary>
        /// Breite and Hoehe go unchanged, in that order, to the writer table's constructor.
        /// </summary>
        public Tableelement(OutputType Format, int Breite, int Hoehe)
        {
            TYP = Format;
            switch (TYP)
            {
                case OutputType.HTML:
                    {
                        TObj = new HTML_Writer.htmlTable(Breite, Hoehe);
                        break;
                    }

                case OutputType.RTF:
                    {
                        TObj = new RTF_Writer.rtfTable(Breite, Hoehe);
                        break;
                    }

                case OutputType.PView:
                    {
                        TObj = new PREVIEW_Writer.preViewTable(Breite, Hoehe);
                        break;
                    }
            }
        }

        public void Add(int Spalte, int Zeile, object o)
        {
            // The cell content must itself implement IObjectReference; the writer table receives the
            // wrapped concrete element, not this facade, so cast failures surface here for plain
            // objects.
            TObj.Add(Spalte, Zeile, ((IObjectReference)o).getObjectRef());
        }

        public bool AppearHeader
        {
            get
            {
                return TObj.AppearHeader;
            }

            set
            {
                TObj.AppearHeader = value;
            }
        }

        public bool Autofit
        {
            get
            {
                return TObj.Autofit;
            }

            set
            {
                TObj.Autofit = value;
            }
        }

        public int Border
        {
            get
            {
                return TObj.Border;
            }

            set
            {
                TObj.Border = value;
            }
        }

        public int Buffer
        {
            get
            {
                return TObj.Buffer;
            }

            set
            {
                TObj.Buffer = value;
            }
        }

        /// <summary>
        /// Colors are strings passed to the writer table without conversion or checking.
        /// </summary>
        public string get_CellColor(int x, int y)
        {
            return TObj.get_CellColor(x, y);
        }

        public void set_CellColor(int x, int y, string Value)
        {
            TObj.set_CellColor(x, y, Value);
        }

        /// <summary>
        /// Both merge overloads return the writer table's result. The second takes the end of the
        /// range as one string.
        /// </summary>
        public int CellMerge(int vonSpalte, int vonZeile, int bisSpalte, int bisZeile)
        {
            return TObj.CellMerge(vonSpalte, vonZeile, bisSpalte, bisZeile);
        }

        public int CellMerge(int vonSpalte, int vonZeile, string xy)
        {
            return TObj.CellMerge(vonSpalte, vonZeile, xy);
        }

        public void set_ColumnColor(int x, string Value)
        {
            TObj.set_ColumnColor(x, Value);
        }

        /// <summary>
        /// The unindexed Columnline and the indexed get_/set_ pair forward to separate members of
        /// the writer table.
        /// </summary>
        public int Columnline
        {
            get { return TObj.Columnline; }
            set { TObj.Columnline = value; }
        }

        public int get_Columnline(int col)
        {
            return TObj.get_Columnline(col);
        }

        public void set_Columnline(int col, int Value)
        {
            TObj.set_Columnline(col, Value);
        }

        public int get_Rowline(int row)
        {
            return TObj.get_Rowline(row);
        }

        public void set_Rowline(int row, int Value)
        {
            TObj.set_Rowline(row, Value);
        }

        /// <summary>
        /// Widths are stored by the writer table. rtfPage scales them down through this pair when
        /// getTableWidth exceeds the printable page width.
        /// </summary>
        public double get_ColumnWidth(int x)
        {
            return TObj.get_ColumnWidth(x);
        }

        public void set_ColumnWidth(int x, double Value)
        {
            TObj.set_ColumnWidth(x, Value);
        }

        /// <summary>
        /// Write-only; the facade offers no getter.
        /// </summary>
        public double ColumnWidthAll
        {
            set
            {
                TObj.ColumnWidthAll = value;
            }
        }

        public int get_GetMergedCellwidth(Cell cell)
        {
            return TObj.get_GetMergedCellwidth(cell);
        }

        /// <summary>
        /// For content added through Add, the writer table holds the unwrapped inner object, so
        /// that is what comes back rather than the facade.
        /// </summary>
        public object get_GetCellObjectRef(int x, int y)
        {
            return TObj.get_GetCellObjectRef(x, y);
        }

        /// <summary>
        /// Read-only; the width is computed by the writer table.
        /// </summary>
        public double getTableWidth
        {
            get
            {
                return TObj.getTableWidth;
            }
        }

        public bool Header
        {
            get
            {
                return TObj.Header;
            }

            set
            {
                TObj.Header = value;
            }
        }

        /// <summary>
        /// Row minimum height goes to the writer table, keyed by row.
        /// </summary>
        public double get_MinRowHigh(int row)
        {
            return TObj.get_MinRowHigh(row);
        }

        public void set_MinRowHigh(int row, double Value)
        {
            TObj.set_MinRowHigh(row, Value);
        }

        public double MinRowHighAll
        {
            set
            {
                TObj.MinRowHighAll = value;
            }
        }

        public void set_RowColor(int y, string Value)
        {
            TObj.set_RowColor(y, Value);
        }

        public int Rowline
        {
            get { return TObj.Rowline; }
            set { TObj.Rowline = value; }
        }

        public void SetColumnTab(int Spalte, TabTyp type, int Prozent)
        {
            TObj.SetColumnTab(Spalte, type, Prozent);
        }

        /// <summary>
        /// Column and row counts are read-only here and come from the writer table.
        /// </summary>
        public int Spalten
        {
            get
            {
                return TObj.Spalten;
            }
        }

        public VALIGN get_V_Align(int Spalte)
        {
            return TObj.get_V_Align(Spalte);
        }

        public void set_V_Align(int Spalte, VALIGN Value)
        {
            TObj.set_V_Align(Spalte, Value);
        }

        public VALIGN V_AlignAll
        {
            set
            {
                TObj.V_AlignAll = value;
            }
        }

        public int Zeilen
        {
            get
            {
                return TObj.Zeilen;
            }
        }

        /// <summary>
        /// Returns the concrete writer table, which lets containers render it directly.
        /// </summary>
        public object getObjectRef()
        {
            return TObj;
        }

        public object Clone()
        {
            // MemberwiseClone copies TYP and the TObj reference; the switch below swaps in a
            // cloned inner table.
            Tableelement Cl = (Tableelement)MemberwiseClone();
            switch (TYP)
            {
                case OutputType.HTML:
                    {
                        // The inner Clone returns object, so the result is cast back to the
                        // interface. For an unmatched type the copy keeps sharing the original
                        // inner table.
                        Cl.TObj = (ITableelement)((HTML_Writer.htmlTable)Cl.TObj.Clone());
                        break;
                    }

                case OutputType.RTF:
                    {
                        Cl.TObj = (ITableelement)((RTF_Writer.rtfTable)Cl.TObj.Clone());
                        break;
                    }

                case OutputType.PView:
                    {
                        Cl.TObj = (ITableelement)((PREVIEW_Writer.preViewTable)Cl.TObj.Clone());
                        break;
                    }
            }

            return Cl;
        }

        /// <summary>
        /// Both explicit interface members route to the public Clone, so every path yields the same
        /// kind of copy.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return Clone();
        }

        object ITableelement.Clone()
        {
            return Clone();
        }
    }
}
