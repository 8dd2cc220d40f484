// Stand-in for C1.C1Preview.AlignVertEnum (ComponentOne C1Preview, not served): vertical alignment of text in its area.
namespace C1.C1Preview
{
    public enum AlignVertEnum
    {
        Top = 0,
        Center = 1,
        Bottom = 2
    }
}
