/*
 * Collects formatting values for text and table cells in one value-type struct. Its public fields
 * hold font, size, alignment, decoration, colours, cell size and per-side borders, and most have
 * plain property wrappers. getCssString turns the fields that are set into a brace-enclosed CSS
 * declaration block with one "name:value;" entry per CRLF-terminated line. It skips empty strings,
 * sizes of zero or less and the none decoration. Colours pass through writerColor twice: to the
 * nine-digit form when stored by the constructor or bgcolor, and to the HTML form when written.
 */
using System;
using System.Drawing;



namespace Jalbeno.Writer
{
    /* CSSElemente beschreiben Elemente von ITSRTF und ITSTable von elemente_CSS benutzt werden*/
    /* Script -> ITSRTF wird Element hinzugefügt ITSRTF wandelt in getcode() das element in die entsprechenden HTML/CSS/RTF Formatierungen um */
    public struct cssClass
    {
        /// <summary>
        /// Stored as the nine-digit colour string that getCssString converts; the constructor
        /// converts through writerColor before storing, the Color setter stores the HTML colour string.
        /// </summary>
        public String csscolor;

        //Schriftart
        public String cssfontfamily;

        //Schriftgröße
        public Int32 cssfontsize;

        /// <summary>
        /// When left at none, no text-decoration entry is written.
        /// </summary>
        public TextdecoHTML csstextdecoration;
        /// <summary>
        /// Filled by the constructor and written as background-color; it is separate from
        /// cssbgcolor, which is written as background.
        /// </summary>
        public String cssbackgroundcolor;


        /*TableEigenschaften*/
        //Tabellenspaltenausrichtung
        public String csstextalign;
        //Zellenbackground
        public String cssbgcolor;
        //Tabellenspaltenausrichtung (alt)
        public String cssalign;
        //Vertikale ausrichtung
        public String cssvalign;
        //zellenhöhe 0 = autofit;
        public Int32 cssheight;
        /// <summary>
        /// Written as "width:Npx" only when greater than zero.
        /// </summary>
        public Int32 csswidth;

        /// <summary>
        /// getCssString writes this as "font-weight:bold".
        /// </summary>
        public bool cssbold;
        //border
        public Int32 cssborder_left_width;
        /// <summary>
        /// When a side's style is non-empty, getCssString also writes a fixed black border colour
        /// for that side; widths are written in px only when greater than zero.
        /// </summary>
        public String cssborder_left_style;
        public Int32 cssborder_right_width;
        public String cssborder_right_style;
        public Int32 cssborder_top_width;
        public String cssborder_top_style;
        public Int32 cssborder_bottom_width;
        public String cssborder_bottom_style;

        /// <summary>
        /// The border, size and alignment properties from here on read and write their backing
        /// fields directly, with no conversion or checks.
        /// </summary>
        public String Border_left_style
        {
            get
            {
                return cssborder_left_style;
            }
            set
            {
                this.cssborder_left_style = value;
            }
        }
        public String Border_right_style
        {
            get
            {
                return cssborder_right_style;
            }
            set
            {
                this.cssborder_right_style = value;
            }
        }
        public String Border_top_style
        {
            get
            {
                return cssborder_top_style;
            }
            set
            {
                this.cssborder_top_style = value;
            }
        }
        public String Border_bottom_style
        {
            get
            {
                return cssborder_bottom_style;
            }
            set
            {
                this.cssborder_bottom_style = value;
            }
        }

        public int Border_left_width
        {
            get
            {
                return cssborder_left_width;
            }
            set
            {
                this.cssborder_left_width = value;
            }
        }
        public int Border_right_width
        {
            get
            {
                return cssborder_right_width;
            }
            set
            {
                this.cssborder_right_width = value;
            }
        }
        public int Border_top_width
        {
            get
            {
                return cssborder_top_width;
            }
            set
            {
                this.cssborder_top_width = value;
            }
        }
        public int Border_bottom_width
        {
            get
            {
                return cssborder_bottom_width;
            }
            set
            {
                this.cssborder_bottom_width = value;
            }
        }
        public int Width
        {
            get
            {
                return csswidth;
            }
            set
            {
                this.csswidth = value;
            }
        }

        public bool Bold
        {
            get
            {
                return cssbold;
            }
            set
            {
                this.cssbold = value;
            }
        }

        /// <summary>
        /// A value of 0 or less is left out of the CSS, so no height entry is written.
        /// </summary>
        public Int32 Height
        {
            get
            {
                return cssheight;
            }
            set
            {
                this.cssheight = value;
            }
        }

        /// <summary>
        /// Emitted as vertical-align by getCssString.
        /// </summary>
        public String Valign
        {
            get
            {
                return cssvalign;
            }
            set
            {
                this.cssvalign = value;
            }
        }

        /// <summary>
        /// Emitted under the name "align", separate from the text-align entry that csstextalign
        /// produces.
        /// </summary>
        public String Align
        {
            get
            {
                return cssalign;
            }
            set
            {
                this.cssalign = value;
            }
        }

        /// <summary>
        /// Chains to this() so every field starts at its default before the assignments. The
        /// default decoration is none, so plain text is written without a text-decoration.
        /// </summary>
        public cssClass(string fontname, string textalign = "left", string fontcolor = "000000000", int fontsize = 12, TextdecoHTML textdecoration = TextdecoHTML.none, string backgroundcolor = "000000000")
            : this()
        {
            // fontcolor is passed by ref, so writerColor may alter the caller's copy of the
            // argument; the colours are stored in the nine-digit form that getCssString reads.
            this.csscolor = new writerColor(ref fontcolor).getColorString();
            this.cssfontfamily = fontname;
            this.cssfontsize = fontsize;
            this.csstextalign = textalign;
            this.csstextdecoration = textdecoration;
            // Because of this(), cssbgcolor stays null here, so a freshly constructed instance
            // writes background-color but no background entry.
            this.cssbackgroundcolor = new writerColor(ref backgroundcolor).getColorString(); ;
        }

        /// <summary>
        /// Write-only; stores the nine-digit form from getColorString, matching what the
        /// constructor stores for colours.
        /// </summary>
        public writerColor bgcolor
        {
            set
            {
                this.cssbgcolor = value.getColorString();
            }
        }

        /// <summary>
        /// Write-only; unlike bgcolor, it stores the HTML form, which getCssString still passes
        /// through writerColor when writing.
        /// </summary>
        public writerColor Color
        {
            set
            {
                this.csscolor = value.getHTMLColorString();
            }
        }

        //Cell
        public string bgColorHTML
        {
            // Raw access to cssbgcolor with no writerColor conversion in either direction.
            get
            {
                return this.cssbgcolor;
            }
            set
            {
                this.cssbgcolor = value;
            }
        }
        /// <summary>
        /// Raw access to csscolor; whatever is set here is later passed through writerColor by
        /// getCssString.
        /// </summary>
        public string ColorHTML
        {
            get
            {
                return this.csscolor;
            }
            set
            {
                this.csscolor = value;
            }
        }

        /// <summary>
        /// Stores the enum member name; for example, SCHRIFT.Courier_New becomes "Courier_New",
        /// which Font and getCssString return as "Courier New".
        /// </summary>
        public SCHRIFT FontS
        {
            set
            {
                this.cssfontfamily = value.ToString();
            }
        }

        /// <summary>
        /// The getter needs cssfontfamily to be non-null, because it calls Replace on it; the
        /// setter stores the value unchanged.
        /// </summary>
        public String Font
        {
            get
            {
                return (this.cssfontfamily.Replace("_", " "));
            }
            set
            {
                this.cssfontfamily = value;
            }
        }

        /// <summary>
        /// A size of 0 or less makes getCssString omit font-size; otherwise it is written in
        /// points.
        /// </summary>
        public int FontSize
        {
            get
            {
                return (this.cssfontsize);
            }
            set
            {
                this.cssfontsize = value;
            }
        }

        public String Textalign
        {
            get
            {
                return (this.csstextalign);
            }
            set
            {
                this.csstextalign = value;
            }
        }

        /// <summary>
        /// getCssString writes the member name with underscores turned into hyphens, so
        /// line_through becomes "line-through".
        /// </summary>
        public TextdecoHTML Textdecoration
        {
            get
            {
                return (this.csstextdecoration);
            }
            set
            {
                this.csstextdecoration = value;
            }
        }

        /*************HTML_ELEMENTE_CSPON_STYLE**/
        public String getCssString()
        {

            // The block has no selector, only the braces and declarations, each ending in CRLF.
            String code = "{\r\n";
            /*Only write if exist*/
            if (!String.IsNullOrEmpty(this.cssfontfamily))
            {
                code += "font-family:" + this.cssfontfamily.Replace("_", " ") + ";\r\n";
            }
            if (!String.IsNullOrEmpty(this.csstextalign))
            {
                code += "text-align:" + this.csstextalign + ";\r\n";
            }
            // For example, the constructor default of 12 gives "font-size:12pt;".
            if (this.cssfontsize > 0)
            {
                code += "font-size:" + this.cssfontsize.ToString() + "pt;\r\n";
            }

            if (this.cssbold)
            {
                code += "font-weight:bold;\r\n";
            }
            if (!this.csstextdecoration.Equals(TextdecoHTML.none))
            {
                code += "text-decoration:" + this.csstextdecoration.ToString().Replace("_", "-") + ";\r\n";
            }
            if (!String.IsNullOrEmpty(this.csscolor))
            {

                // Inside a struct method, this.csscolor passed by ref is the stored field itself,
                // so writerColor may change the instance's stored colour while the string is being
                // built.
                code += "COLOR:" + new writerColor(ref this.csscolor).getHTMLColorString() + ";\r\n";
            }


            if (!String.IsNullOrEmpty(this.cssbackgroundcolor))
            {
                code += "background-color:" + new writerColor(ref this.cssbackgroundcolor).getHTMLColorString() + ";\r\n";
            }
            // Both background entries can appear together when the constructor background and the
            // cell background are both set.
            if (!String.IsNullOrEmpty(this.cssbgcolor))
            {
                code += "background:" + new writerColor(ref this.cssbgcolor).getHTMLColorString() + ";\r\n";
            }

            if (!String.IsNullOrEmpty(this.cssalign))
            {
                code += "align:" + this.cssalign + ";\r\n";
            }
            if (!String.IsNullOrEmpty(this.cssvalign))
            {
                code += "vertical-align:" + this.cssvalign + ";\r\n";
            }
            // For example, cssheight 20 gives "height:20px;"; 0 leaves the entry out.
            if (this.cssheight > 0)
            {
                code += "height:" + this.cssheight.ToString() + "px;\r\n";
            }
            if (this.csswidth > 0)
            {
                code += "width:" + this.csswidth.ToString() + "px;\r\n";
            }
            /* border */
            if (this.cssborder_left_width > 0)
            {
                code += "border-left-width:" + this.cssborder_left_width.ToString() + "px;\r\n";
            }
            // The style line brings its own border colour line; a width set without a style writes
            // only the width.
            if (!String.IsNullOrEmpty(this.cssborder_left_style))
            {
                code += "border-left-style:" + this.cssborder_left_style + ";\r\n";
                code += "border-left-color:#000000;\r\n";
            }
            if (this.cssborder_right_width > 0)
            {
                code += "border-right-width:" + this.cssborder_right_width.ToString() + "px;\r\n";
            }
            if (!String.IsNullOrEmpty(this.cssborder_right_style))
            {
                code += "border-right-style:" + this.cssborder_right_style + ";\r\n";
                code += "border-right-color:#000000;\r\n";
            }
            if (this.cssborder_top_width > 0)
            {
                code += "border-top-width:" + this.cssborder_top_width.ToString() + "px;\r\n";
            }
            if (!String.IsNullOrEmpty(this.cssborder_top_style))
            {
                code += "border-top-style:" + this.cssborder_top_style + ";\r\n";
                code += "border-top-color:#000000;\r\n";
            }
            if (this.cssborder_bottom_width > 0)
            {
                code += "border-bottom-width:" + this.cssborder_bottom_width.ToString() + "px;\r\n";
            }
            if (!String.IsNullOrEmpty(this.cssborder_bottom_style))
            {
                code += "border-bottom-style:" + this.cssborder_bottom_style + ";\r\n";
                code += "border-bottom-color:#000000;\r\n";
            }


            // With cssClass("Arial"), the block holds font-family:Arial, text-align:left and
            // font-size:12pt, plus the colour lines when writerColor returns non-empty strings.
            return (code + "}\r\n");
        }
    }

}
