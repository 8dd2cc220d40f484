// Stand-in for C1.C1Preview.RenderEmpty (ComponentOne C1Preview, not served): an object without
// content, e.g. to carry a page break.
namespace C1.C1Preview
{
    public class RenderEmpty : RenderObject
    {
        public override string Text => string.Empty;
    }
}
