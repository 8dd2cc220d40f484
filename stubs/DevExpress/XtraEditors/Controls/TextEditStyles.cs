// Stand-in for DevExpress.XtraEditors.Controls.TextEditStyles (DevExpress): Standard lets the user
// type into the editor's text box.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }
}
