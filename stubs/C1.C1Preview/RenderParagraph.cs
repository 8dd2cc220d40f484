// Stand-in for C1.C1Preview.RenderParagraph (ComponentOne C1Preview, not served): a paragraph made
// of runs of text.
using System.Linq;

namespace C1.C1Preview
{
    public class RenderParagraph : RenderObject
    {
        public ParagraphObjectCollection Content { get; } = new ParagraphObjectCollection();

        public override string Text => string.Concat(Content.Select(r => r.Text));
    }
}
