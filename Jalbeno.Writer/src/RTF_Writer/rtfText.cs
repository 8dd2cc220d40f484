/*
 * Builds a formatted RTF text run. The constructor turns style flags into nested on/off control
 * words, registers the font and color in the shared tables, and converts line breaks to \par.
 * AddText appends further runs to the same body, each with its own color, font and size prefix,
 * while Add inserts child elements after the body. Rendering first builds a \plain template
 * carrying alignment, base color, font and size, then lets the base class fill in the body and
 * children.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;

namespace Jalbeno.Writer.RTF_Writer
{
    public class rtfText : page_element, ITextelement, System.ICloneable
    {
        private TextStyleElement TextStyle;
        /// <summary>
        /// Number of \par written after the run at render time. When above zero, Add also inserts a
        /// paragraph break before each child.
        /// </summary>
        private int _break = 0;
        private int _fontType = 0;
        /// <summary>
        /// Half-points, as RTF \fs expects: 20 means size 10.
        /// </summary>
        private int _fontSize = 20;
        private string _align = @"\ql";
        /// <summary>
        /// One-based color-table index from addColor; 0 selects the default color.
        /// </summary>
        private int _baseColor = 0;
        /// <summary>
        /// Static, so it counts construction across every instance.
        /// </summary>
        private static long _count = 0L;

        public rtfText(string Text, TextStyleElement Style, string trenner = "", int @break = 0)
        {
            initTextelement(Text, Style, trenner, @break);
        }

        /// <summary>
        /// Defaults to Arial at size 10. The default color string "000000000" registers no color.
        /// </summary>
        public rtfText(string Text, string trenner = "", int @break = 0, string color = "000000000")
        {
            var Style = new TextStyleElement();
            Style.FONTFAMILY = "Arial";
            Style.FONTSIZE = 10;
            Style.FONTCOLOR = new writerColor(ref color);
            initTextelement(Text, Style, trenner, @break);
        }

        private void initTextelement(string Text, TextStyleElement Style, string trenner, int @break)
        {
            // Only non-default colors are registered, so black text leaves the table untouched and
            // renders as \cf0.
            if (Operators.CompareString(Style.FONTCOLOR.getColorString(), "000000000", false) != 0)
            {
                _baseColor = addColor(Style.FONTCOLOR.getColorString());
            }
            else
            {
                _baseColor = 0;
            }

            TextStyle = Style;
            // Stores the font's table index in _fontType for the template.
            Fontload(Style.FONTTYPE, Style.FONTFAMILY);
            Fontsize = Style.FONTSIZE;
            // Wrappers nest in order, with bold innermost and strike outermost. Bold plus italic
            // around "Hi" gives "\i \b Hi\b0 \i0 ".
            if (Style.BOLD == true)
                Text = @"\b " + Text + @"\b0 ";
            if (Style.ITALIC == true)
                Text = @"\i " + Text + @"\i0 ";
            if (Style.UNDERLINE == true)
                Text = @"\ul " + Text + @"\ul0 ";
            if (Style.LINETHROUGH == true)
                Text = @"\striked1 " + Text + @"\striked0 ";
            Alignment = TextStyle.ALIGN;
            // The separator is applied after the style wrappers, so it sits outside them.
            if (Operators.CompareString(trenner, "", false) != 0)
            {
                addTrenner(ref Text, trenner);
            }

            // The body is still empty at construction, so this sets it.
            peElementCode += Text;
            _break = @break;
            _count = checked(_count + 1L);
            // "\r\n" is replaced first so that a pair becomes one \par rather than two. Newlines
            // inside the separator are converted as well.
            peElementCode = peElementCode.Replace("\r\n", @"\par ");
            peElementCode = peElementCode.Replace("\r", @"\par ");
            peElementCode = peElementCode.Replace("\n", @"\par ");
        }

        /// <summary>
        /// Hides the base Add. A child rtfText takes this text's alignment word. Always returns 0
        /// rather than the child's position.
        /// </summary>
        public int Add(ref object o)
        {
            if (Operators.CompareString(o.GetType().Name, "rtfText", false) == 0)
            {
                ((rtfText)o).TextAlign = TextAlign;
            }

            if (_break > 0)
                peElementCode += @"\par" + "\r\n";
            base.Add(ref o);
            return 0;
        }

        /// <summary>
        /// Bold and italic go to the other overload as art letters, while strike and underline wrap
        /// the text here. That puts them innermost, inside the separator, tabs and art wrappers.
        /// </summary>
        public void AddText(string Text, TextStyleElement Style, string trenner = "", int @break = 0, int Tab = 0)
        {
            string art = "";
            if (Style.BOLD == true)
                art = art + "b ";
            if (Style.ITALIC == true)
                art = art + "i ";
            if (Style.LINETHROUGH == true)
                Text = @"\striked1 " + Text + @"\striked0 ";
            if (Style.UNDERLINE == true)
                Text = @"\ul " + Text + @"\ul0 ";
            AddText(Text, art, trenner, @break, Tab, Style.FONTCOLOR.getColorString(), Style.BACKCOLOR.getColorString(), Style.FONTSIZE);
        }

        /// <summary>
        /// Each non-space character c in art wraps the text as "\c …\c0 ". For example, art "b i "
        /// gives "\i \b text\b0 \i0 ".
        /// </summary>
        public void AddText(string Text, string art = "", string trenner = "", int @break = 0, int Tab = 0, string color = "000000000",
        string bcolor = "000000000", int fontsize = 0)
        {
            string to_text = Text.ToString();
            to_text = to_text.Replace("\r\n", @"\par ");
            to_text = to_text.Replace("\r", @"\par ");
            to_text = to_text.Replace("\n", @"\par ");
            // Starts from the element's base color; a non-default color argument replaces it with
            // its own table index.
            string fontcode = @"\cf" + _baseColor.ToString();
            if (Operators.CompareString(trenner, "", false) != 0)
            {
                addTrenner(ref to_text, trenner);
            }

            // Tabs precede the separator-wrapped text but sit inside the art wrappers.
            if (Tab > 0)
            {
                string tabs = "";
                for (int i = 1, tabCount = Tab; i <= tabCount; i++)
                    tabs += @"\tab ";
                to_text = tabs + to_text;
            }

            if (Operators.CompareString(art, "", false) != 0)
            {
                char[] arts = art.ToCharArray();
                int nof_art = arts.GetUpperBound(0);
                for (int i = 0, lastArt = nof_art; i <= lastArt; i++)
                {
                    if (Operators.CompareString(arts[i].ToString(), " ", false) != 0)
                    {
                        to_text = @"\" + arts[i].ToString() + " " + to_text + @"\" + arts[i].ToString() + "0 ";
                    }
                }
            }

            if (Operators.CompareString(color, "000000000", false) != 0)
            {
                fontcode = @"\cf" + addColor(color).ToString();
            }

            fontcode = fontcode + @"\f" + _fontType.ToString();
            // Points are doubled to half-points, so 12 gives \fs24; 0 keeps the element's own
            // size.
            if (fontsize > 0)
            {
                fontcode = fontcode + @"\fs" + checked(fontsize * 2).ToString();
            }
            else
            {
                fontcode = fontcode + @"\fs" + _fontSize.ToString();
            }

            to_text = fontcode + " " + to_text;
            // Writes a single \par before the run, whatever the break count.
            if (@break > 0)
                peElementCode += @"\par";
            peElementCode += to_text;
        }

        /// <summary>
        /// The first character chooses placement and the rest is the separator: "&gt;" goes left,
        /// "&lt;" goes right, "=" goes on both sides, and any other first character is dropped,
        /// with the rest going right. "=|" around "a" gives "|a|". Callers only pass a non-empty
        /// separator.
        /// </summary>
        private void addTrenner(ref string _Text, string trenner)
        {
            char[] trenners = trenner.ToCharArray();
            string trenner_l = "", trenner_r = "";
            string Direction = trenners[0].ToString();
            switch (Direction ?? "")
            {
                case ">":
                    {
                        for (int i = 1, lastIndex = trenners.GetUpperBound(0); i <= lastIndex; i++)
                            trenner_l += trenners[i].ToString();
                        break;
                    }
                case "<":
                    {
                        for (int i = 1, lastIndex = trenners.GetUpperBound(0); i <= lastIndex; i++)
                            trenner_r += trenners[i].ToString();
                        break;
                    }
                case "=":
                    {
                        for (int i = 1, lastIndex = trenners.GetUpperBound(0); i <= lastIndex; i++)
                        {
                            trenner_l += trenners[i].ToString();
                            trenner_r += trenners[i].ToString();
                        }

                        break;
                    }
                default:
                    {
                        for (int i = 1, lastIndex = trenners.GetUpperBound(0); i <= lastIndex; i++)
                            trenner_r += trenners[i].ToString();
                        break;
                    }
            }

            _Text = trenner_l + _Text + trenner_r;
        }

        public string getCode()
        {
            return GetRTFCode();
        }

        /// <summary>
        /// Repeatedly strips the last \par while the tail from it holds no text according to
        /// isText. "Hi\par \b0 \par" loses both breaks and becomes "Hi \b0 ".
        /// </summary>
        public void del_last_CRLF()
        {
            while (IsInText(peElementCode, @"\par") == true && isText(peElementCode.Substring(peElementCode.LastIndexOf(@"\par"))) == false)
            {
                peElementCode = peElementCode.Remove(peElementCode.LastIndexOf(@"\par"), 4);
            }
        }

        private bool IsInText(string Text, string compare)
        {
            return !(Text.LastIndexOf(compare) == -1);
        }

        /// <summary>
        /// True when a space is followed by anything other than a backslash. "\par Hello" is true;
        /// "\par \b0" is false.
        /// </summary>
        private bool isText(string Text)
        {
            int i = 0;
            bool isAnsi = false;
            // An empty character array makes TrimEnd remove trailing white space.
            Text = Text.TrimEnd(new char[0]);
            while (isAnsi == false & checked(i + 1) < Text.Length)
            {
                if (string.Compare(Text.Substring(i, 1), " ") == 0)
                {
                    isAnsi = Operators.CompareString(Text.Substring(checked(i + 1), 1), @"\", false) != 0;
                }

                i = checked(i + 1);
            }

            return isAnsi;
        }

        /// <summary>
        /// \plain resets formatting before and after the body. With defaults and font 0 this yields
        /// "\plain\ql\cf0\f0\fs20 {elementCode}\plain", followed by _break copies of \par.
        /// </summary>
        private void SetBASECode()
        {
            string start;
            start = @"\plain" + _align + @"\cf" + _baseColor.ToString() + @"\f" + _fontType.ToString()
            + @"\fs" + _fontSize.ToString() + " " + "{elementCode}" + @"\plain";
            for (int i = 1, breakCount = _break; i <= breakCount; i++)
                start += @"\par";
            rtfCode = start;
        }

        /// <summary>
        /// The template must exist before the base class substitutes {elementCode}.
        /// </summary>
        public override string GetRTFCode()
        {
            SetBASECode();
            return base.GetRTFCode();
        }

        /// <summary>
        /// Registers the font, reusing the index of an equal one, and makes it the base font.
        /// </summary>
        public void Fontload(string Name, string Family)
        {
            _fontType = addFont(Name, Family);
        }

        public void AddTextFont(string Name, string Family)
        {
            _fontType = addFont(Name, Family);
        }

        /// <summary>
        /// Converts the value directly to and from the font-table index.
        /// </summary>
        public SCHRIFT Fonttype
        {
            get
            {
                return (SCHRIFT)_fontType;
            }

            set
            {
                _fontType = (int)value;
            }
        }

        /// <summary>
        /// Points on the outside, half-points inside: setting 12 stores 24.
        /// </summary>
        public int Fontsize
        {
            get
            {
                return (int)System.Math.Round(_fontSize / 2d);
            }

            set
            {
                _fontSize = checked(value * 2);
            }
        }

        /// <summary>
        /// _baseColor holds addColor's one-based index, hence the minus one; the default 0 gives
        /// black, as "000000000" does.
        /// </summary>
        public writerColor BaseFontColor
        {
            get
            {
                return _baseColor == 0 ? default(writerColor) : (writerColor)peColor_elements[checked(_baseColor - 1)];
            }

            set
            {
                _baseColor = addColor(value);
            }
        }

        /// <summary>
        /// Raw alignment control word, which Add copies to child texts.
        /// </summary>
        public string TextAlign
        {
            get
            {
                return _align;
            }

            set
            {
                _align = value;
            }
        }

        /// <summary>
        /// Write-only. Values other than the three handled leave the alignment unchanged.
        /// </summary>
        public ALIGN Alignment
        {
            set
            {
                switch (value)
                {
                    case ALIGN.Center:
                        {
                            _align = @"\qc";
                            break;
                        }

                    case ALIGN.Left:
                        {
                            _align = @"\ql";
                            break;
                        }

                    case ALIGN.Right:
                        {
                            _align = @"\qr";
                            break;
                        }
                }
            }
        }

        public int Break
        {
            get { return _break; }
            set { _break = value; }
        }

        /// <summary>
        /// Counts across all instances, not per object.
        /// </summary>
        public long countObject
        {
            get
            {
                return Conversions.ToLong(_count.ToString());
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the copy shares the child list and style object with the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        object System.ICloneable.Clone()
        {
            return Clone();
        }

        object ITextelement.Clone()
        {
            return Clone();
        }
    }
}
