// Stand-in for PlexityHide.GTP (not served): the bounds of the time item area being painted.
namespace PlexityHide.GTP
{
    public class OffscreenDraw
    {
        public OffscreenDraw(int left, int top, int right, int bottom)
        {
            CalcLeft = left;
            CalcTop = top;
            CalcRight = right;
            CalcBottom = bottom;
        }

        public int CalcLeft { get; private set; }
        public int CalcTop { get; private set; }
        public int CalcRight { get; private set; }
        public int CalcBottom { get; private set; }
    }
}
