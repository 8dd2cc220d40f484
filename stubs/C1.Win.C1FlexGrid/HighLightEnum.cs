// Stand-in for ComponentOne C1FlexGrid: when the selected block is highlighted.
namespace C1.Win.C1FlexGrid
{
    public enum HighLightEnum
    {
        Always,
        Never,
        WithFocus
    }
}
