/*
 * Builds a print-preview document from text and table elements queued on a page object.
 * preViewPage keeps header, footer and body elements in three lists, and getPreViewObject turns
 * them into a C1PrintDocument: header and footer are set up in a first generated pass, then body
 * elements are rendered in the order they were added, with pagebreak entries starting new pages.
 * preViewText holds styled text, applies separator and break rules to it, and turns itself into a
 * RenderParagraph, optionally chained onto an earlier paragraph. Paper size, orientation and
 * margins are put on the document once at construction, and margins again when the preview is
 * built.
 */
namespace Jalbeno.Writer.PREVIEW_Writer
{
	using C1.C1Preview;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections;
    using System.Drawing.Printing;

    /// <summary>
    /// Collects page content until getPreViewObject is called; the constructors must run initNew
    /// first, since every Add method writes into lists that initNew creates.
    /// </summary>
    public class preViewPage : IPageelement, ICloneable
    {
        private C1PrintDocument doc;
        protected string colorTable;
        protected string fontTable;
        private string pagetab;
        protected pageSize pageSize;
        protected double pageleftMargin;
        protected double pagerightMargin;
        protected double pagetopMargin;
        protected double pagebottomMargin;
        protected ArrayList header;
        protected ArrayList footer;
        /// <summary>
        /// Factor between the value shown by the tab property and the value stored in pagetab; the
        /// setter multiplies by it and the getter divides by it.
        /// </summary>
        protected const int twips = 0x26;
        /// <summary>
        /// Body elements in insertion order; getPreViewObject reads entries as preViewText,
        /// preViewTable or pagebreak and skips any other type.
        /// </summary>
        protected ArrayList preViewPage_elements;

        public preViewPage(Writer.PaperSize size)
        {
            this.colorTable = "";
            this.fontTable = "";
            this.pagetab = "";
            this.pageleftMargin = 1.0;
            this.pagerightMargin = 1.0;
            this.pagetopMargin = 1.0;
            this.pagebottomMargin = 1.0;
            // The default tab string is parsed later by Conversions.ToSingle, so the result
            // depends on the current culture's decimal separator.
            this.pagetab = "0,5";
            // Writer.PaperSize is cast to int here and back to preViewPage.PaperSize in initNew,
            // so only values 1 to 4 select a paper setup.
            this.initNew((int) size);
        }

        public preViewPage(Writer.PaperSize size, string tab)
        {
            this.colorTable = "";
            this.fontTable = "";
            this.pagetab = "";
            this.pageleftMargin = 1.0;
            this.pagerightMargin = 1.0;
            this.pagetopMargin = 1.0;
            this.pagebottomMargin = 1.0;
            this.pagetab = tab;
            this.initNew((int) size);
        }

        public void Add(object o)
        {
            this.preViewPage_elements.Add(o);
        }

        public void Addfooter(object o)
        {
            this.footer.Add(o);
        }

        /// <summary>
        /// Builds the same text that getPageCountString returns; for example Text "Page " and
        /// Trenner " / " give "Page [PageNo] / [PageCount]". The trenner argument of preViewText is
        /// left empty so the text is not changed further, and the element goes only to the footer
        /// list.
        /// </summary>
        public void AddFooterPageCount(string Text, string Trenner, int Fontsize, int @break, ALIGN Align)
        {
            preViewText text = new preViewText(Text + "[PageNo]" + Trenner + "[PageCount]", "", @break, "000000000")
            {
                Fontsize = Fontsize
            };
            text.Alignment = Align;
            this.footer.Add(text);
        }

        public void AddHeader(object o)
        {
            this.header.Add(o);
        }

        public string getCode()
        {
            return "";
        }

        public string getPage()
        {
            return "";
        }

        public string getPageCountString(string Text, string Trenner)
        {
            return (Text + "[PageNo]" + Trenner + "[PageCount]");
        }

        /// <summary>
        /// Call this only once per page object: each header, footer and body entry is set to null
        /// after use, so a second call would fail when GetType is called on a null entry. Because
        /// the margin properties return rounded ints, fractional margins are rounded here.
        /// </summary>
        public C1PrintDocument getPreViewObject()
        {
            this.doc.StartDoc();
            this.doc.DefaultUnit = UnitTypeEnum.Document;
            this.doc.PageLayout.PageSettings.LeftMargin = new Unit((double) this.LeftMargin, UnitTypeEnum.Document);
            this.doc.PageLayout.PageSettings.RightMargin = new Unit((double) this.RightMargin, UnitTypeEnum.Document);
            this.doc.PageLayout.PageSettings.TopMargin = new Unit((double) this.TopMargin, UnitTypeEnum.Document);
            this.doc.PageLayout.PageSettings.BottomMargin = new Unit((double) this.BottomMargin, UnitTypeEnum.Document);
            RenderParagraph paragraph = null;
            RenderParagraph footerParagraph = null;
            bool tableSet = false;
            // Header texts are chained: each call gets the paragraph built so far and returns the
            // extended one, so several texts make a single header.
            int headerLast = this.header.Count - 1;
            for (int h = 0; h <= headerLast; h++)
            {
                string name = "" + this.header[h].GetType().Name;
                if (!(name == "preViewText"))
                {
                    if (name == "preViewTable")
                    {
                        // A table header replaces any earlier one, so with several tables the last
                        // one wins, and it also stops the chained text paragraph from being used.
                        this.doc.PageLayout.PageHeader = ((preViewTable) this.header[h]).getPreViewObject(this.doc);
                        tableSet = true;
                    }
                }
                else
                {
                    paragraph = ((preViewText) this.header[h]).getPreViewObject(paragraph);
                }
                this.header[h] = null;
            }
            if ((paragraph != null) && !tableSet)
            {
                this.doc.PageLayout.PageHeader = paragraph;
            }
            // Reset so that a header table does not stop the footer text paragraph from being set.
            tableSet = false;
            int footerLast = this.footer.Count - 1;
            for (int f = 0; f <= footerLast; f++)
            {
                string name = this.footer[f].GetType().Name;
                if (!(name == "preViewText"))
                {
                    if (name == "preViewTable")
                    {
                        this.doc.PageLayout.PageFooter = ((preViewTable) this.footer[f]).getPreViewObject(this.doc);
                        tableSet = true;
                    }
                }
                else
                {
                    // Footer texts are chained like the header texts, so several texts build one
                    // footer unless a table was added.
                    footerParagraph = ((preViewText) this.footer[f]).getPreViewObject(footerParagraph);
                }
                this.footer[f] = null;
            }
            if ((footerParagraph != null) && !tableSet)
            {
                this.doc.PageLayout.PageFooter = footerParagraph;
            }
            // Ends the first pass and generates the document with header and footer in place, then
            // opens a second pass into which the body blocks are rendered.
            this.doc.EndDoc();
            this.doc.Generate();
            this.doc.StartDoc();
            int elementLast = this.preViewPage_elements.Count - 1;
            for (int i = 0; i <= elementLast; i++)
            {
                string name = this.preViewPage_elements[i].GetType().Name;
                if (!(name == "preViewText"))
                {
                    if (name == "preViewTable")
                    {
                        this.doc.RenderBlock(((preViewTable) this.preViewPage_elements[i]).getPreViewObject(this.doc));
                    }
                    else if (name == "pagebreak")
                    {
                        // NewPage is only called after this flag is set on the document.
                        this.doc.AllowNonReflowableDocs = true;
                        this.doc.NewPage();
                    }
                }
                else
                {
                    // Body texts get null instead of a previous paragraph, so each text becomes
                    // its own block, unlike header and footer texts.
                    this.doc.RenderBlock(((preViewText) this.preViewPage_elements[i]).getPreViewObject(null));
                }
                this.preViewPage_elements[i] = null;
            }
            this.doc.EndDoc();
            return this.doc;
        }

        /// <summary>
        /// Sets up the element lists and the document, and maps the paper size to a paper kind and
        /// orientation. A value outside the enum leaves pageSize and PaperKind untouched and keeps
        /// portrait.
        /// </summary>
        private void initNew(int size)
        {
            this.header = new ArrayList();
            this.footer = new ArrayList();
            this.doc = new C1PrintDocument();
            this.preViewPage_elements = new ArrayList();
            bool landscape = false;
            switch (((preViewPage.PaperSize) size))
            {
                case preViewPage.PaperSize.A4EXTEND:
                    this.pageSize.pageSizeHigh = 0x491;
                    this.pageSize.pageSizeWitdh = 0x33b;
                    this.doc.PageLayout.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
                    break;

                // The B variants use A4 or A3 paper turned to landscape, with the height and width
                // values of the matching A variant swapped.
                case preViewPage.PaperSize.B4EXTEND:
                    this.pageSize.pageSizeHigh = 0x33b;
                    this.pageSize.pageSizeWitdh = 0x491;
                    this.doc.PageLayout.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
                    landscape = true;
                    break;

                case preViewPage.PaperSize.A3EXTEND:
                    this.pageSize.pageSizeHigh = 0x676;
                    this.pageSize.pageSizeWitdh = 0x491;
                    this.doc.PageLayout.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A3;
                    break;

                case preViewPage.PaperSize.B3EXTEND:
                    this.pageSize.pageSizeHigh = 0x491;
                    this.pageSize.pageSizeWitdh = 0x676;
                    this.doc.PageLayout.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A3;
                    landscape = true;
                    break;
            }
            // Margins come from the fields the constructor set just before initNew, so they are
            // 1.0 document units here until the margin properties change them.
            this.doc.PageLayout.PageSettings.Landscape = landscape;
            this.doc.PageLayout.PageSettings.BottomMargin = new Unit(this.pagebottomMargin, UnitTypeEnum.Document);
            this.doc.PageLayout.PageSettings.TopMargin = new Unit(this.pagetopMargin, UnitTypeEnum.Document);
            this.doc.PageLayout.PageSettings.LeftMargin = new Unit(this.pageleftMargin, UnitTypeEnum.Document);
            this.doc.PageLayout.PageSettings.RightMargin = new Unit(this.pagerightMargin, UnitTypeEnum.Document);
        }

        public void PageBreak()
        {
            this.Add(new pagebreak());
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so a clone shares the same header, footer and body
        /// lists and the same C1PrintDocument with the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        /// <summary>
        /// The margin properties keep double fields but take and return int, so only whole values
        /// are stored through them.
        /// </summary>
        public int BottomMargin
        {
            get
            {
                return (int) Math.Round(this.pagebottomMargin);
            }
            set
            {
                this.pagebottomMargin = value;
            }
        }

        public int LeftMargin
        {
            get
            {
                return (int) Math.Round(this.pageleftMargin);
            }
            set
            {
                this.pageleftMargin = value;
            }
        }

        public int RightMargin
        {
            get
            {
                return (int) Math.Round(this.pagerightMargin);
            }
            set
            {
                this.pagerightMargin = value;
            }
        }

        public int TopMargin
        {
            get
            {
                return (int) Math.Round(this.pagetopMargin);
            }
            set
            {
                this.pagetopMargin = value;
            }
        }

        /// <summary>
        /// The getter divides the stored value by twips and formats it with "#0,00"; the setter
        /// multiplies by twips and formats with "#0", so the stored string holds no decimals. Both
        /// parse with Conversions.ToSingle, which throws when the string is not a number.
        /// </summary>
        public string tab
        {
            get
            {
                return Strings.Format(Conversions.ToSingle(this.pagetab) / twips, "#0,00");
            }
            set
            {
                this.pagetab = Strings.Format(Conversions.ToSingle(value) * twips, "#0");
            }
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        object IPageelement.Clone()
        {
            return this.Clone();
        }

        public enum PaperSize
        {
            A4EXTEND = 1,
            B4EXTEND = 2,
            A3EXTEND = 3,
            B3EXTEND = 4
        }
    }

    /// <summary>
    /// Text element used for headers, footers and body; holds its own text and style and may hold
    /// child texts added through AddText.
    /// </summary>
    public class preViewText : page_element, ITextelement, ICloneable
    {
        private int _break;
        private bool _tab;
        private static long _count;

        /// <summary>
        /// The separator is applied through addTrenner only when it is not empty, which also keeps
        /// addTrenner from reading the first char of an empty string.
        /// </summary>
        public preViewText(string Text, TextStyleElement Style, string trenner = "", int @break = 0)
        {
            this._break = 0;
            this._tab = false;
            if (!string.IsNullOrEmpty(trenner))
            {
                this.addTrenner(ref Text, trenner);
            }
            base.PreViewElement.Text = Text;
            this._break = @break;
            this.initPreViewText(Style);
        }

        /// <summary>
        /// Unlike the other constructor, the separator is appended to the text as it stands,
        /// without addTrenner's rules.
        /// </summary>
        public preViewText(string Text, string trenner = "", int @break = 0, string color = "000000000")
        {
            this._break = 0;
            this._tab = false;
            base.PreViewElement.Text = Text + trenner;
            this._break = @break;
            TextStyleElement style = new TextStyleElement
            {
                FONTCOLOR = new writerColor(ref color)
            };
            this.initPreViewText(style);
        }

        /// <summary>
        /// The first char of the separator picks the mode and the rest is the separator text:
        /// "&gt;- " with text "A" gives "- A", "=*" gives "*A*", and any other first char, as in
        /// "x;", gives "A;". The first char is never part of the result.
        /// </summary>
        private void addTrenner(ref string _Text, string trenner)
        {
            char[] chars = trenner.ToCharArray();
            string prefix = "";
            string suffix = "";
            string mode = chars[0].ToString();
            int last = chars.GetUpperBound(0);
            if (mode == ">")
            {
                for (int i = 1; i <= last; i++)
                {
                    prefix = prefix + chars[i].ToString();
                }
            }
            else if (mode == "=")
            {
                for (int k = 1; k <= last; k++)
                {
                    prefix = prefix + chars[k].ToString();
                    suffix = suffix + chars[k].ToString();
                }
            }
            else
            {
                for (int j = 1; j <= last; j++)
                {
                    suffix = suffix + chars[j].ToString();
                }
            }
            _Text = prefix + _Text + suffix;
        }

        public void AddText(string Text, TextStyleElement Style, string trenner = "", int @break = 0, int Tab = 0)
        {
            if (!string.IsNullOrEmpty(trenner))
            {
                this.addTrenner(ref Text, trenner);
            }
            if (Tab > 0)
            {
                int tabCount = Tab;
                for (int i = 1; i <= tabCount; i++)
                {
                    Text = Text + "\t";
                }
            }
            if (@break > 0)
            {
                Text = Text + Environment.NewLine;
            }
            // The child passes through the styled constructor, so an empty FONTTYPE becomes
            // "Arial" and a FONTSIZE below 1 becomes 10.
            object element = new preViewText(Text, Style, "", 0);
            this.Add(ref element);
        }

        /// <summary>
        /// art is a comma list of style codes, compared in lower case: "i", "b", "ul" and "st".
        /// Parts are not trimmed, so "b, i" sets only bold, and unknown codes are ignored. A
        /// fontsize of 0 ends up as 10 through the styled overload.
        /// </summary>
        public void AddText(string Text, string art = "", string trenner = "", int @break = 0, int Tab = 0, string color = "000000000", string bcolor = "000000000", int fontsize = 0)
        {
            TextStyleElement style = new TextStyleElement();
            string[] parts = art.Split(new char[] { ',' });
            int partLast = parts.Length - 1;
            for (int i = 0; i <= partLast; i++)
            {
                string part = parts[i].ToLower();
                if (part == "i")
                {
                    style.ITALIC = true;
                }
                else if (part == "b")
                {
                    style.BOLD = true;
                }
                else if (part == "ul")
                {
                    style.UNDERLINE = true;
                }
                else if (part == "st")
                {
                    style.LINETHROUGH = true;
                }
            }
            style.FONTSIZE = fontsize;
            style.FONTCOLOR = new writerColor(ref color);
            style.BACKCOLOR = new writerColor(ref bcolor);
            this.AddText(Text, style, trenner, @break, Tab);
        }

        public void AddTextFont(string Name, string Family)
        {
            base.baseStyle.FONTTYPE = Name;
            base.baseStyle.FONTFAMILY = Family;
        }

        /// <summary>
        /// Forwards to the base Add and always returns 0.
        /// </summary>
        public int Add(ref object o)
        {
            base.Add(ref o);
            return 0;
        }

        /// <summary>
        /// Shallow copy, so the clone shares baseStyle and any child elements with the original.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }

        public void del_last_CRLF()
        {
        }

        public string getCode()
        {
            return "";
        }

        /// <summary>
        /// Builds the paragraph through the base class, passing on the paragraph to extend, then
        /// appends one newline per _break; for example _break 2 adds two newlines, and 0 or less
        /// adds none.
        /// </summary>
        internal RenderParagraph getPreViewObject(RenderParagraph ro)
        {
            RenderParagraph preViewObject = base.getPreViewObject(ro);
            int breakLast = this._break - 1;
            for (int i = 0; i <= breakLast; i++)
            {
                preViewObject.Content.AddText(Environment.NewLine);
            }
            return preViewObject;
        }

        /// <summary>
        /// Fills in defaults on the given style, "Arial" for an empty font type and size 10 below
        /// 1, before storing it as the base style.
        /// </summary>
        private void initPreViewText(TextStyleElement Style)
        {
            if (string.IsNullOrEmpty(Style.FONTTYPE))
            {
                Style.FONTTYPE = "Arial";
            }
            if (Style.FONTSIZE < 1)
            {
                Style.FONTSIZE = 10;
            }
            base.baseStyle = Style;
        }

        public void Fontload(string Name, string Family)
        {
            base.baseStyle.FONTTYPE = Name;
            base.baseStyle.FONTFAMILY = Family;
        }

        /// <summary>
        /// Returns the static _count shared by all instances, converted to a string and back to a
        /// long.
        /// </summary>
        public long countObject
        {
            get
            {
                return Conversions.ToLong(_count.ToString());
            }
        }

        public writerColor BaseFontColor
        {
            get
            {
                return base.baseStyle.FONTCOLOR;
            }
            set
            {
                base.baseStyle.FONTCOLOR = value;
            }
        }

        /// <summary>
        /// Write-only: the alignment is stored in the base style, where the base class can read it
        /// when the paragraph is built.
        /// </summary>
        public ALIGN Alignment
        {
            set
            {
                base.baseStyle.ALIGN = value;
            }
        }

        public int Break
        {
            get
            {
                return this._break;
            }
            set
            {
                this._break = value;
            }
        }

        public writerColor FontBackColor
        {
            get
            {
                return base.baseStyle.BACKCOLOR;
            }
            set
            {
                base.baseStyle.BACKCOLOR = value;
            }
        }

        public int Fontsize
        {
            get
            {
                return base.baseStyle.FONTSIZE;
            }
            set
            {
                base.baseStyle.FONTSIZE = value;
            }
        }

        /// <summary>
        /// Enum.Parse ignores case but throws when the stored font type name matches no SCHRIFT
        /// member; the setter stores the member's name.
        /// </summary>
        public SCHRIFT Fonttype
        {
            get
            {
                return (SCHRIFT) Enum.Parse(typeof(SCHRIFT), base.baseStyle.FONTTYPE, true);
            }
            set
            {
                base.baseStyle.FONTTYPE = value.ToString();
            }
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Both explicit interface Clone methods return the same shallow copy as the public Clone.
        /// </summary>
        object ITextelement.Clone()
        {
            return this.Clone();
        }
    }
}
