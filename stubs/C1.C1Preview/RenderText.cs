// Stand-in for C1.C1Preview.RenderText (ComponentOne C1Preview, not served): a block of text.
namespace C1.C1Preview
{
    public class RenderText : RenderObject
    {
        private readonly string text;

        public RenderText(string text)
        {
            this.text = text ?? string.Empty;
        }

        public override string Text => text;
    }
}
