// Stand-in for DevExpress.XtraEditors.Controls.StyleIndeterminate (DevExpress): how a check editor shows its indeterminate state.
namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Grayed,
        Unchecked,
        Inactive
    }
}
