// Stand-in for DevExpress.XtraEditors.PopupCloseMode (DevExpress): Normal takes the value chosen in
// the popup, Cancel drops it.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel
    }
}
