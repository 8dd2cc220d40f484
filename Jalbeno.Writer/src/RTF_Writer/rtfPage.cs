using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Jalbeno.Writer.RTF_Writer
{
    /// <summary>
    /// RTF root document: holds page settings, header and footer, and renders the full RTF file
    /// around its elements.
    /// </summary>
    public class rtfPage : page_element, IPageelement, System.ICloneable
    {
        protected string colorTable;
        protected string fontTable;
        private string _tab;
        protected pageSize pageSize;
        protected PaperSize pageFormat;
        protected int pageleftMargin;
        protected int pagerightMargin;
        protected int pagetopMargin;
        protected int pagebottomMargin;
        protected ArrayList header;
        protected ArrayList footer;

        /// <summary>
        /// Root der Page.
        /// Legt den Tabstop auf 0,5 fest
        /// </summary>
        /// <param name="size">Seitengröße</param>
        public rtfPage(PaperSize size)
        {
            // Margins are kept in twips; 720 twips is half an inch.
            colorTable = "";
            fontTable = "";
            _tab = "";
            pageleftMargin = 720;
            pagerightMargin = 720;
            pagetopMargin = 720;
            pagebottomMargin = 720;
            // Tab is kept as text and parsed with the current culture, so the decimal comma only
            // reads as intended under a culture that uses it.
            _tab = "0,5";
            initNew(size);
        }

        /// <summary>
        /// Root der Page.
        /// </summary>
        /// <param name="size">Seitengröße</param>
        /// <param name="tab">TabStop in cm</param>
        public rtfPage(PaperSize size, string tab)
        {
            colorTable = "";
            fontTable = "";
            _tab = "";
            pageleftMargin = 720;
            pagerightMargin = 720;
            pagetopMargin = 720;
            pagebottomMargin = 720;
            _tab = tab;
            initNew(size);
        }

        /// <summary>
    /// Fügt das übergebende Objekt zur Seite hinzu.
    /// Kann ein Tabellen, Textobjekt oder Pagebreakobjekt sein.
    /// </summary>
    /// <param name="o">Pageelement</param>
        public void Add(object o)
        {
            // Tables are matched by type name and shrunk to the printable width before being
            // stored.
            if (Operators.CompareString(o.GetType().Name, "rtfTable", false) == 0)
            {
                fitTable(ref o);
            }

            Add(ref o);
        }

        private void initNew(PaperSize size)
        {
            header = new ArrayList();
            footer = new ArrayList();
            pageFormat = size;
            loadFonttable();
            // Page sizes are in twips; 11906 by 16838 is A4, and the A4 and A3 values swap
            // for landscape.
            switch (size)
            {
                case PaperSize.A4Hoch:
                    {
                        pageSize.pageSizeHigh = 16838;
                        pageSize.pageSizeWitdh = 11906;
                        break;
                    }

                case PaperSize.A4Quer:
                    {
                        pageSize.pageSizeHigh = 11906;
                        pageSize.pageSizeWitdh = 16838;
                        break;
                    }

                case PaperSize.A3Hoch:
                    {
                        pageSize.pageSizeHigh = 23814;
                        pageSize.pageSizeWitdh = 16840;
                        break;
                    }

                case PaperSize.A3Quer:
                    {
                        pageSize.pageSizeHigh = 16840;
                        pageSize.pageSizeWitdh = 23814;
                        break;
                    }
            }
        }

        /// <summary>
        /// Registers fonts in a fixed order so the shared font table starts with Arial at index 0,
        /// matching the \deff0 default.
        /// </summary>
        internal void loadFonttable()
        {
            addFont("Arial", "swiss");
            addFont("Times NewRoman", "roman");
            addFont("Tahoma", "swiss");
            addFont("Verdana", "swiss");
            addFont("Microsoft Sans Serif", "swiss");
            addFont("Monotype Corsiva", "swiss");
            addFont("Courier New", "swiss");
            addFont("Comic_Sans_MS", "swiss");
        }

        /// <summary>
        /// Builds the document template; must run right before rendering because it reads the
        /// shared colour and font tables as they stand then.
        /// </summary>
        private void setBASECode()
        {
            var headerSB = new System.Text.StringBuilder(200);
            string doccom;
            // colorTable and fontTable are appended to, not reset, so each render of the same page
            // adds the tables again.
            for (int i = 0, lastColor = peColor_elements.Count - 1; i <= lastColor; i++)
                colorTable += ((writerColor)peColor_elements[i]).getRTFColorString();
            for (int i = 0, lastFont = peFont_elements.Count - 1; i <= lastFont; i++)
                fontTable = fontTable + "{\\f" + i.ToString() + ((font)peFont_elements[i]).getFontString() + "}";

            doccom = "{\\fonttbl" + fontTable + "}" + "{\\colortbl ;" + colorTable + "}" + "\r\n"
                + "{\\stylesheet{\\s0\\itap0\\f0\\fs24 [Normal];}{\\*\\cs10\\additive Default Paragraph Font;}}" + "{\\*\\Jalbeno Berichtsgenerator 1.0;}";
            // Header and footer elements are rendered into the template directly rather than
            // through the child list.
            if (header.Count > 0)
            {
                headerSB.Append("{\\header");
                for (int i = 0, lastHeader = header.Count - 1; i <= lastHeader; i++)
                    headerSB.Append(((page_element)header[i]).GetRTFCode());
                headerSB.Append("\\par}\r\n");
            }

            if (footer.Count > 0)
            {
                headerSB.Append("{\\footer");
                for (int i = 0, lastFooter = footer.Count - 1; i <= lastFooter; i++)
                    headerSB.Append(((page_element)footer[i]).GetRTFCode());
                headerSB.Append("\\par}\r\n");
            }

            rtfCode = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1031" + "\r\n" + doccom + "\r\n"
               + @"\viewkind1\uc1\pard" + "\r\n" + @"\deftab1134" + @"\paperw" + pageSize.pageSizeWitdh.ToString() + @"\paperh"
               + pageSize.pageSizeHigh.ToString();
            rtfCode += @"\margl" + pageleftMargin.ToString() + @"\margt" + pagetopMargin.ToString() + @"\margr" + pagerightMargin.ToString()
                   + @"\margb" + pagebottomMargin.ToString();
            switch (pageFormat)
            {
                case PaperSize.A4Hoch:
                    {
                        rtfCode += @"\psz9";
                        break;
                    }

                case PaperSize.A4Quer:
                    {
                        rtfCode += @"\psz9\landscape";
                        break;
                    }

                case PaperSize.A3Hoch:
                    {
                        rtfCode += @"\psz8";
                        break;
                    }

                case PaperSize.A3Quer:
                    {
                        rtfCode += @"\psz8\landscape";
                        break;
                    }
            }

            // The tab text times 567 gives twips; "0,5" parsed as 0.5 yields \deftab284.
            rtfCode = rtfCode + "\r\n" + @"\deftab" + Strings.Format(Conversions.ToSingle(_tab) * twips, "#0") + "\r\n" + headerSB.ToString()
            + "\r\n" + "{elementCode}" + "\r\n" + "}";
        }

        public string getCode()
        {
            return GetRTFCode();
        }

        public C1.C1Preview.C1PrintDocument getPreViewObject()
        {
            return null;
        }

        public string getPage()
        {
            return GetRTFCode();
        }

        /// <summary>
        /// The template must exist before the base class replaces "{elementCode}" with the rendered
        /// children.
        /// </summary>
        public override string GetRTFCode()
        {
            setBASECode();
            return base.GetRTFCode();
        }

        /// <summary>
        /// Hinzufügen eines Seitenumbruchs
        /// </summary>
        public void PageBreak()
        {
            Add(new rtfPagebreak());
        }

        /// <summary>
        /// Hinzufügen eines Seitenzählers mit Gesamtseitenzahl
        /// </summary>
        /// <param name="Text">Text nach dem Seitenzähler</param>
        /// <param name="Trenner">Text zwischen Zähler und GesamtSeitenzahl (Default ist -)</param>
        /// <param name="Fontsize">Schriftgröße (Default ist 10)</param>
        /// <param name="break">Anzahl der Zeilenumbrüche (Default ist 0)</param>
        /// <param name="Align">Ausrichtung des Textfeldes (Default ist Left)</param>
        public void AddFooterPageCount(string Text, string Trenner, int Fontsize, int @break, ALIGN Align)
        {
            var sty = new TextStyleElement();
            sty.ALIGN = Align;
            sty.FONTSIZE = Fontsize;
            // PAGE and NUMPAGES are RTF fields, so the reader fills in the current and total page
            // numbers.
            var t = new rtfText("{" + Text + "}{\\field{\\*\\fldinst{ PAGE }}}{" + Trenner + "}{\\field{\\*\\fldinst { NUMPAGES }}}", sty, "", @break);
            Addfooter(t);
        }

        public string getPageCountString(string Text, string Trenner)
        {
            return "{" + Text + "}{\\field{\\*\\fldinst{ PAGE }}}{" + Trenner + "}{\\field{\\*\\fldinst { NUMPAGES }}}";
        }

        /// <summary>
    /// Fügt der Seite den Header hinzu.
    /// </summary>
    /// <param name="o">rtfText,rtfList oder rtfTable Objekt</param>
        public void AddHeader(object o)
        {
            if (Operators.CompareString(o.GetType().Name, "rtfTable", false) == 0)
                fitTable(ref o);
            header.Add(o);
        }

        /// <summary>
    /// Fügt der Seite den Footer hinzu.
    /// </summary>
    /// <param name="o">rtfText,rtfList oder rtfTable Objekt</param>
        public void Addfooter(object o)
        {
            if (Operators.CompareString(o.GetType().Name, "rtfTable", false) == 0)
                fitTable(ref o);
            footer.Add(o);
        }

        /// <summary>
        /// When the table is wider than the page minus margins, every column is scaled by the same
        /// ratio. Example: width 20 gives 11740 twips; on A4 portrait (11906 wide) with 720 margins
        /// the printable width is 10466, ratio about 1.122, so a column of 5 becomes about 4.46.
        /// </summary>
        private void fitTable(ref object o)
        {
            double pagewitdh = pageSize.pageSizeWitdh - pageleftMargin - pagerightMargin;
            if (pagewitdh < Conversions.ToDouble(((rtfTable)o).getTableWidth) * 587d)
            {
                // die Tabelle passt nicht auf die Seite
                // -> umrechnen der Spaltenbreiten
                double eRatio = ((rtfTable)o).getTableWidth * 587d / pagewitdh;
                for (int i = 0, lastColumn = checked(((rtfTable)o).Spalten - 1); i <= lastColumn; i++)
                {
                    double currentwidth = Conversions.ToDouble(Strings.Format(((rtfTable)o).get_ColumnWidth(i)
                               / eRatio, "#0.000"));
                    ((rtfTable)o).set_ColumnWidth(i, currentwidth);
                }
            }
        }

        /// <summary>
        /// Getter and setter work on the unconverted value, as the constructor stores it; the
        /// conversion to twips happens when rendering.
        /// </summary>
        public string tab
        {
            get
            {
                return Strings.Format(Conversions.ToSingle(_tab), "#0.00");
            }

            set
            {
                _tab = value;
            }
        }

        /// <summary>
        /// Margins are set in whole units and stored as units times 567 twips; the getter rounds
        /// back.
        /// </summary>
        public int LeftMargin
        {
            get
            {
                return (int)System.Math.Round(pageleftMargin / (double)twips);
            }

            set
            {
                pageleftMargin = value * twips;
            }
        }

        public int RightMargin
        {
            get
            {
                return (int)System.Math.Round(pagerightMargin / (double)twips);
            }

            set
            {
                pagerightMargin = value * twips;
            }
        }

        public int TopMargin
        {
            get
            {
                return (int)System.Math.Round(pagetopMargin / (double)twips);
            }

            set
            {
                pagetopMargin = value * twips;
            }
        }

        public int BottomMargin
        {
            get
            {
                return (int)System.Math.Round(pagebottomMargin / (double)twips);
            }

            set
            {
                pagebottomMargin = value * twips;
            }
        }

        /// <summary>
        /// Shallow copy: the header, footer and element lists are shared with the original page.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        object IPageelement.Clone()
        {
            return Clone();
        }
    }
}
