// Stand-in for the padding of a C1.C1Preview style (ComponentOne C1Preview, not served): the space
// kept inside an object's edges, per side.
namespace C1.C1Preview
{
    public class Spacing
    {
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }
}
