// Stand-in for C1.C1Preview.AlignHorzEnum (ComponentOne C1Preview, not served).
namespace C1.C1Preview
{
    public enum AlignHorzEnum
    {
        Left = 0,
        Center = 1,
        Right = 2,
        Justify = 3
    }
}
