// Stand-in for Aspose (not to be had).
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
