/*
 * Declares contracts for table and text elements. ITableelement places objects by column and row
 * and merges cells. It sets tab stops, borders, lines, colours, widths and row heights, per index
 * or for all at once, and clones itself. ITextelement adds text with loose format arguments or a
 * TextStyleElement, loads fonts, and holds base font, size, colour, alignment and break settings.
 * It returns its content as code.
 */
using System;


/* Rückgabewerte sind bei beide Exporter daher Allgemeine Rückgabewerte notwendig XYZ*/

namespace Jalbeno.Writer
{
    public interface ITableelement
    {
        //Zugriff Methoden auf die Tabelle
        void Add(int Spalte, int Zeile, object o);
        /// <summary>
        /// This overload takes a String where the other takes the end column and end row; both
        /// return an int.
        /// </summary>
        int CellMerge(int vonSpalte, int vonZeile, String xy);
        int CellMerge(int vonSpalte, int vonZeile, int bisSpalte, int bisZeile);
        /*TabParameter*/
        void SetColumnTab(int Zeile, TabTyp type, int Prozent);
        /* Tabelleneigenschaften*/

        //Zeilen MEthode
        int Zeilen
        {
            get;
        }

        int Spalten
        {
            get;
        }

        int Border { get; set; }
        double MinRowHighAll { set; }
        bool Autofit { get; set; }
        VALIGN V_AlignAll { set; }

        /// <summary>
        /// C# interfaces cannot declare named indexed properties, so per-column and per-row
        /// settings are split into get_/set_ method pairs, used the same way for row heights, lines
        /// and colours.
        /// </summary>
        VALIGN get_V_Align(int Spalte);
        void set_V_Align(int Spalte, VALIGN Value);

        /// <summary>
        /// Columnline and Rowline exist both as whole-table properties and as per-index get_/set_
        /// pairs below.
        /// </summary>
        int Columnline { get; set; }
        int Rowline { get; set; }
        double get_MinRowHigh(int row);
        void set_MinRowHigh(int row, double Value);

        int get_Columnline(int col);
        void set_Columnline(int col, int Value);

        int get_Rowline(int row);
        void set_Rowline(int row, int Value);

        Boolean Header { get; set; }
        Boolean AppearHeader { get; set; }

        void set_RowColor(int y, String Value);

        void set_ColumnColor(int x, String Value);

        String get_CellColor(int x, int y);
        void set_CellColor(int x, int y, String Value);

        double getTableWidth { get; }

        /// <summary>
        /// Takes the Cell struct, whose rspan and cspan fields carry the spans of a merged cell.
        /// </summary>
        int get_GetMergedCellwidth(Cell cell);

        double get_ColumnWidth(int x);
        void set_ColumnWidth(int x, double Value);

        double ColumnWidthAll
        {
            set;
        }


        Object get_GetCellObjectRef(int x, int y);

        int Buffer { get; set; }
        Object Clone();
        
    }

    public interface ITextelement
    {
        /// <summary>
        /// The object is passed by ref, so an implementation may replace the caller's reference.
        /// </summary>
        int Add(ref object o);

        /// <summary>
        /// All parameters after Text are optional; both colour defaults are the same nine-digit
        /// string that cssClass's constructor uses.
        /// </summary>
        void AddText(String Text, string art = "", string trenner = "", int @break = 0, int Tab = 0, string color = "000000000", string bcolor = "000000000", int fontsize = 0);
        void Fontload(String Name, String Family);
        void AddText(String Text, TextStyleElement Style, String trenner = "", int @break = 0, int Tab = 0);

        void AddTextFont(String Name, String Family);
        void del_last_CRLF();

        SCHRIFT Fonttype { get; set; }
        Int32 Fontsize { get; set; }
        writerColor BaseFontColor { get; set; }
        ALIGN Alignment { set; }
        int Break { get; set; }
        String getCode();
        Object Clone();
    }
}
