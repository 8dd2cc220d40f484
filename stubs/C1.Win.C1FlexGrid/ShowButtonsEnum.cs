// Stand-in for ComponentOne C1FlexGrid: when cell buttons are shown.
namespace C1.Win.C1FlexGrid
{
    public enum ShowButtonsEnum
    {
        WithFocus,
        Always,
        Never,
        Edit
    }
}
