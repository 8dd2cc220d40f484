/*
 * Holds a text style's flags, fonts, colours and alignment, and packs four of the flags into a
 * number.
 */
namespace Jalbeno.Writer
{
    public struct TextStyleElement
    {
        public bool BOLD;
        public bool ITALIC;
        public bool UNDERLINE;
        public bool OVERLINE;
        public bool LINETHROUGH;
        public bool BLINK;
        public bool UPPERCASE;
        public bool LOWERCASE;
        public string FONTTYPE;
        public string FONTFAMILY;
        public int FONTSIZE;
        public writerColor FONTCOLOR;
        public writerColor BACKCOLOR;
        public writerColor CELLBACKCOLOR;
        public ALIGN ALIGN;
        /// <summary>
        /// BOLD adds 1, ITALIC 2, UNDERLINE 4 and LINETHROUGH 8, so bold with underline gives 5;
        /// the other flags don't count.
        /// </summary>
        public int getTextStyleValue()
        {
            int j = 0;
            if (this.BOLD)
                j += 1;
            if (this.ITALIC)
                j += 2;
            if (this.UNDERLINE)
                j += 4;
            if (this.LINETHROUGH)
                j += 8;
            return j;
        }
    }
}
