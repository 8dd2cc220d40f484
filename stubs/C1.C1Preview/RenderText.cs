// Stand-in for C1.C1Preview.RenderText (ComponentOne C1Preview, not served): a block of text.
namespace C1.C1Preview
{
    /// <summary>
    /// Holds a block of text; null text, given or set, becomes an empty string.
    /// </summary>
    public class RenderText : RenderObject
    {
        private string text;

        public RenderText() : this(string.Empty)
        {
        }

        public RenderText(string text, System.Drawing.Font font) : this(text)
        {
            Style.Font = font;
        }

        public RenderText(C1PrintDocument document, string text, System.Drawing.Font font, System.Drawing.Color textColor) : this(text)
        {
            Style.Font = font;
            Style.TextColor = textColor;
        }

        public RenderText(string text)
        {
            this.text = text ?? string.Empty;
        }

        public override string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; }
        }
    }
}
