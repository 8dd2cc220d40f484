// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum LineStyle
    {
        None,
        Single,
        Thick,
        Double,
        Hairline,
        Dot,
        DashLargeGap,
        DotDash
    }
}
