// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words.Drawing
{
    public enum HorizontalAlignment
    {
        None,
        Left,
        Center,
        Right,
        Inside,
        Outside
    }
}
