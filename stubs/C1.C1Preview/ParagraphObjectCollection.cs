// Stand-in for C1.C1Preview.ParagraphObjectCollection (ComponentOne C1Preview, not served): the runs
// of text of a paragraph, in order.
using System.Collections.ObjectModel;

namespace C1.C1Preview
{
    public class ParagraphObjectCollection : Collection<ParagraphText>
    {
        public ParagraphText AddText(string text)
        {
            return AddText(text, new Style());
        }

        public ParagraphText AddText(string text, Style style)
        {
            var run = new ParagraphText(text, style);
            Add(run);
            return run;
        }
    }
}
