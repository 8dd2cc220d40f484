// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum TabLeader
    {
        None,
        Dots,
        Dashes,
        Line,
        Heavy,
        MiddleDot
    }
}
