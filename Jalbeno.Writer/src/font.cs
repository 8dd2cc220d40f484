/*
 * Writes a font name and number as one RTF font-table entry.
 */
namespace Jalbeno.Writer
{
    public struct font
    {
        public string fontName;
        public string fontFamily;
        public font(string Name, string fontFamily) : this()
        {
            fontName = Name;
            this.fontFamily = fontFamily;
        }
        /// <summary>
        /// Example: fontFamily "1" and name "Sans" give \f1\fcharset0\fprq2 Sans;.
        /// </summary>
        public string getFontString()
        {
            string temp = "";
            temp = temp + "\\f" + this.fontFamily;
            temp = temp + @"\fcharset0";
            temp = temp + @"\fprq2";
            temp = temp + " " + this.fontName + ";";
            return temp;
        }
    }
}
