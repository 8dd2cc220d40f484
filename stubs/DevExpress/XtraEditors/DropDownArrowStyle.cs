// Stand-in for DevExpress.XtraEditors.DropDownArrowStyle (DevExpress): how a drop-down button shows its arrow.
namespace DevExpress.XtraEditors
{
    public enum DropDownArrowStyle
    {
        Default,
        SplitButton,
        Show,
        Hide
    }
}
