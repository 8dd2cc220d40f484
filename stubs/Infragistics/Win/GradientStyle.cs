// Stand-in for Infragistics.Win.GradientStyle (Infragistics): direction of a background blend
// from BackColor to BackColor2.

namespace Infragistics.Win
{
    public enum GradientStyle { None, Vertical, Horizontal }
}
