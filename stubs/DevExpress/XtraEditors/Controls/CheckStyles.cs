// Stand-in for DevExpress.XtraEditors.Controls.CheckStyles (DevExpress): UserDefined shows the
// check editor's own pictures instead of a check box.
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        UserDefined
    }
}
