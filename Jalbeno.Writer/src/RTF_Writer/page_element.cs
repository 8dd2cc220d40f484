/*
 * Base class for RTF writer elements. Each element holds an RTF template containing the literal
 * placeholder {elementCode}, its own accumulated code, and an ordered list of child elements.
 * Rendering appends each child's rendered code to the element's code and puts the result into the
 * template. Fonts and colors go into two static lists shared by every element, so an index handed
 * out anywhere means the same entry everywhere, and rtfPage builds the document's font and color
 * tables from those lists.
 */
using Microsoft.VisualBasic;
using System.Collections;

namespace Jalbeno.Writer.RTF_Writer
{
    public abstract class page_element
    {
        /// <summary>
        /// Template set by subclasses. GetRTFCode replaces {elementCode} in it, so a template
        /// without the placeholder leaves out all text and child code.
        /// </summary>
        protected string peRtfCode;
        protected string peCssClass;
        /// <summary>
        /// Accumulated body: text written by subclasses, plus the code of each child, appended in
        /// order at render time.
        /// </summary>
        protected string peElementCode;
        /// <summary>
        /// Children in insertion order. Add fills this list and GetRTFCode empties it.
        /// </summary>
        protected ArrayList pePage_elements;
        /// <summary>
        /// Twips per unit. rtfPage multiplies margins and the tab stop by this value.
        /// </summary>
        public const int twips = 567;
        protected writerColor peColor;
        /// <summary>
        /// Static, so it is shared by all instances and never cleared here. The position of an
        /// entry in this list or the font list is the number written after \cf or \f.
        /// </summary>
        protected static ArrayList peColor_elements = new ArrayList();
        protected static ArrayList peFont_elements = new ArrayList();

        internal page_element()
        {
            peRtfCode = "";
            peCssClass = "";
            peElementCode = "";
            pePage_elements = new ArrayList();
        }

        /// <summary>
        /// Returns the child's zero-based position; for example, the third child added returns 2.
        /// </summary>
        internal int Add(ref object o)
        {
            return addtoPage(ref o);
        }

        private int addtoPage(ref object o)
        {
            pePage_elements.Add(o);
            return pePage_elements.Count - 1;
        }

        /// <summary>
        /// Children render recursively and their code joins peElementCode. Nulling each slot and
        /// clearing the list means a child renders only once; a second call reuses the accumulated
        /// code.
        /// </summary>
        public virtual string GetRTFCode()
        {
            for (int i = 0, lastElement = pePage_elements.Count - 1; i <= lastElement; i++)
            {
                peElementCode += ((page_element)pePage_elements[i]).GetRTFCode();
                pePage_elements[i] = null;
            }

            pePage_elements.Clear();
            return peRtfCode.Replace("{elementCode}", peElementCode.ToString());
        }

        internal string rtfCode
        {
            get
            {
                return peRtfCode;
            }

            set
            {
                peRtfCode = value;
            }
        }

        internal string elementCode
        {
            get
            {
                return peElementCode;
            }

            set
            {
                peElementCode = value;
            }
        }

        internal int addFont(string Name, string Family)
        {
            var fnt = new font(Name, Family);
            return addFont(fnt);
        }

        /// <summary>
        /// Linear search using Equals. Returns the first matching index or, when there is no match,
        /// the old count, which is the index of the font just appended. Eight fonts plus a new one
        /// returns 8.
        /// </summary>
        internal int addFont(font font)
        {
            int i;
            bool found = default;
            var lastFont = peFont_elements.Count - 1;
            for (i = 0; i <= lastFont; i++)
            {
                found = false;
                if (((font)peFont_elements[i]).Equals(font))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                peFont_elements.Add(font);
            }

            return i;
        }

        internal int addColor(string color)
        {
            var rtfColor = new writerColor(ref color);
            int i;
            i = addColor(rtfColor);
            return i;
        }

        /// <summary>
        /// color2 is the base and is mixed with color1 before the result is registered.
        /// </summary>
        internal int addColor(string color1, string color2)
        {
            var rtfColor = new writerColor(ref color2);
            rtfColor.mixColor(color1);
            int i;
            i = addColor(rtfColor);
            return i;
        }

        /// <summary>
        /// Returns a one-based position because rtfPage writes \colortbl with a leading ";", which
        /// reserves index 0 for the default color. The first color in an empty list returns 1.
        /// </summary>
        internal int addColor(writerColor color)
        {
            int i;
            bool found = default;
            var lastColor = peColor_elements.Count - 1;
            for (i = 0; i <= lastColor; i++)
            {
                found = false;
                if (((writerColor)peColor_elements[i]).Equals(color))
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                peColor_elements.Add(color);
            }

            return i + 1;
        }

        /// <summary>
        /// Returns the zero-based position of the match, or 0 when the list is empty or has no
        /// match.
        /// </summary>
        internal int getColorID(writerColor color)
        {
            int erg = default;
            for (int i = 0, lastColor = peColor_elements.Count - 1; i <= lastColor; i++)
            {
                if (((writerColor)peColor_elements[i]).Equals(color))
                {
                    erg = i;
                    break;
                }
                else
                {
                    erg = 0;
                }
            }

            return erg;
        }

        /// <summary>
        /// Builds the \f control word from the zero-based index, falling back to \f0 when the font
        /// is not found.
        /// </summary>
        internal string getFontID(font font)
        {
            string retVal = "\\f0";
            var lastFont = peFont_elements.Count - 1;
            for (int i = 0; i <= lastFont; i++)
            {
                if (((font)peFont_elements[i]).Equals(font))
                {
                    retVal = "\\f" + i.ToString();
                    break;
                }
            }

            return retVal;
        }

        internal string cssClass
        {
            get
            {
                return peCssClass;
            }

            set
            {
                peCssClass = value;
            }
        }
    }
}
