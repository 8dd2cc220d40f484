// Stand-in for C1.C1Preview.Offsets (ComponentOne C1Preview, not served): the padding of a style,
// per side.
namespace C1.C1Preview
{
    public class Offsets : Spacing
    {
        public Offsets()
        {
        }

        /// <summary>The same offset on all four sides.</summary>
        /// <summary>Sets all four offsets.</summary>
        public Unit All
        {
            set { Left = Right = Top = Bottom = value; }
        }

        public Offsets(Unit all)
        {
            Left = Right = Top = Bottom = all;
        }
    }
}
