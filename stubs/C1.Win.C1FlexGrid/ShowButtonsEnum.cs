// Stand-in for ComponentOne C1FlexGrid: when cells show their drop-down buttons (kept; the stand-in draws none).
namespace C1.Win.C1FlexGrid
{
    public enum ShowButtonsEnum
    {
        WithFocus,
        WhenEditing,
        Always,
        Never,
        Edit,
        Editable
    }
}
