// Stand-in for C1.C1Preview.RenderRectangle (ComponentOne C1Preview, not served): a rectangle
// (e.g. a line when it is flat), drawn with the style's border and back colour.
namespace C1.C1Preview
{
    public class RenderRectangle : RenderObject
    {
        public RenderRectangle()
        {
        }

        public override string Text => string.Empty;
    }
}
