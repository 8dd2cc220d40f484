// Stand-in for ComponentOne C1FlexGrid: when the selection is highlighted.
namespace C1.Win.C1FlexGrid
{
    public enum HighLightEnum
    {
        Never,
        Always,
        WithFocus
    }
}
