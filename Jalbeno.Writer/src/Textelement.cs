/*
 * Wraps one text implementation chosen by OutputType: HTML, RTF or preview text, none for PDF.
 * Every member passes the call on to that inner object. Add and AddTextelement unwrap their
 * argument through IObjectReference first, so nested text reaches the inner object in its own
 * format. getObjectRef exposes the inner object, which is how table and page wrappers receive the
 * format-specific text. Clone copies the wrapper and clones the inner text for its type.
 */
using System;
using Jalbeno.Writer;
using Jalbeno.Writer.RTF_Writer;
using Jalbeno.Writer.PREVIEW_Writer;
using Jalbeno.Writer.HTML_Writer;

namespace Jalbeno.Writer
{
    /// <summary>
    /// Das TextElement welches durch die Unterklassen die einzelnen
    /// Formate schreibt.
    /// </summary>
    public class Textelement : ITextelement, IObjectReference, ICloneable
    {
        protected OutputType TYP; // represants welche Ausgabe (Rtf .... )
        protected ITextelement TObj; // ist die Unterklasse
        /// <summary>
        /// Builds the inner text with the given separator, break and color; PDF and unknown formats
        /// leave TObj null.
        /// </summary>
        public Textelement(OutputType Format, String Text, String trenner = "", int @break = 0, string color = "000000000")
        {
            this.TYP = Format;
            switch (this.TYP)
            {
                case OutputType.HTML:
                    this.TObj = new htmlText(Text, trenner, @break, color);
                    break;
                case OutputType.RTF:
                    this.TObj = new rtfText(Text, trenner, @break, color);
                    break;
                case OutputType.PView:
                    this.TObj = new preViewText(Text, trenner, @break, color);
                    break;
                case OutputType.PDF:
                    break;
            }
        }

        /// <summary>
        /// Same format switch, but styles the inner text from a TextStyleElement instead of a color
        /// string.
        /// </summary>
        public Textelement(OutputType Format, String Text, TextStyleElement Style, String trenner = "", int @break = 0)
        {
            this.TYP = Format;
            switch (this.TYP)
            {
                case OutputType.HTML:
                    this.TObj = new htmlText(Text, Style, trenner, @break);
                    break;
                case OutputType.RTF:
                    this.TObj = new rtfText(Text, Style, trenner, @break);
                    break;
                case OutputType.PView:
                    this.TObj = new preViewText(Text, Style, trenner, @break);
                    break;
                case OutputType.PDF:
                    break;
            }
        }

        /// <summary>
        /// The argument has to be an IObjectReference. Its inner implementation is passed on, not the
        /// wrapper.
        /// </summary>
        public void AddTextelement(Object o)
        {
            Object inner = ((IObjectReference)o).getObjectRef();
            this.TObj.Add(ref inner);
        }

        /// <summary>
        /// Unwraps like AddTextelement and always returns 0; the caller's reference o is not
        /// changed.
        /// </summary>
        public int Add(ref Object o)
        {
            Object inner = ((IObjectReference)o).getObjectRef();
            this.TObj.Add(ref inner);
            return 0;
        }

        /// <summary>
        /// All optional values are passed unchanged to the inner text.
        /// </summary>
        public void AddText(String Text, String art = "", String trenner = "", int @break = 0, int Tab = 0, string color = "000000000", string bcolor = "000000000", int fontsize = 0)
        {
            this.TObj.AddText(Text, art, trenner, @break, Tab, color, bcolor, fontsize);
        }

        public void AddText(String Text, TextStyleElement Style, String trenner = "", int @break = 0, int Tab = 0)
        {
            this.TObj.AddText(Text, Style, trenner, @break, Tab);
        }

        public String getCode()
        {
            return this.TObj.getCode();
        }

        public void del_last_CRLF()
        {
            this.TObj.del_last_CRLF();
        }

        public void Fontload(String Name, String Family)
        {
            this.TObj.Fontload(Name, Family);
        }

        public void AddTextFont(String Name, String Family)
        {
            this.TObj.AddTextFont(Name, Family);
        }

        public SCHRIFT Fonttype
        {
            get { return this.TObj.Fonttype; }
            set { this.TObj.Fonttype = value; }
        }

        public int Fontsize
        {
            get { return this.TObj.Fontsize; }
            set { this.TObj.Fontsize = value; }
        }

        public writerColor BaseFontColor
        {
            get { return this.TObj.BaseFontColor; }
            set { this.TObj.BaseFontColor = value; }
        }
        /// <summary>
        /// Write-only; the value is passed to the inner text.
        /// </summary>
        public ALIGN Alignment
        {
            set { this.TObj.Alignment = value; }
        }
        public int Break
        {
            get { return this.TObj.Break; }
            set { this.TObj.Break = value; }
        }

        /// <summary>
        /// Returns the inner format object; Add on a page or table wrapper relies on this to store
        /// the format-specific text.
        /// </summary>
        public object getObjectRef()
        {
            return TObj;
        }

        /// <summary>
        /// Runtime type of the inner text object.
        /// </summary>
        protected Type classtype()
        {
            return TObj.GetType();
        }

        /// <summary>
        /// MemberwiseClone alone would leave the copy sharing the inner text, so it is cloned
        /// through its concrete type; a PDF clone keeps the null inner object.
        /// </summary>
        public object Clone()
        {
            TObj.GetType();
            var clone = (Textelement)MemberwiseClone();
            switch (TYP)
            {
                case OutputType.HTML:
                    clone.TObj = (ITextelement)((htmlText)clone.TObj).Clone();
                    break;
                case OutputType.RTF:
                    clone.TObj = (ITextelement)((rtfText)clone.TObj).Clone();
                    break;
                case OutputType.PView:
                    clone.TObj = (ITextelement)((preViewText)clone.TObj).Clone();
                    break;
            }
            return clone;
        }

        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        object ITextelement.Clone()
        {
            return this.Clone();
        }
    }
}
