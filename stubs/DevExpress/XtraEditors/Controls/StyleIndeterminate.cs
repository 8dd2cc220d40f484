// Stand-in for DevExpress.XtraEditors.Controls.StyleIndeterminate (DevExpress): how a check editor shows no value.
namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Unchecked,
        Checked,
        Grayed,
        Inactive
    }
}
