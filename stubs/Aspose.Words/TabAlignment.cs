// Stand-in for Aspose.Words (not to be had).
namespace Aspose.Words
{
    public enum TabAlignment
    {
        Left,
        Center,
        Right,
        Decimal,
        Bar,
        List,
        Clear
    }
}
