// Stand-in for C1.C1Preview.ParagraphText (ComponentOne C1Preview, not served): one run of text in a
// paragraph, with its own style.
namespace C1.C1Preview
{
    public class ParagraphText
    {
        public ParagraphText(string text, Style style)
        {
            Text = text;
            Style = style;
        }

        public string Text { get; set; }

        public Style Style { get; }
    }
}
