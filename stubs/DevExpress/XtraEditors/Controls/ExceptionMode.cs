// Stand-in for DevExpress.XtraEditors.Controls.ExceptionMode (DevExpress): what an editor does with a
// value that failed validation; NoAction keeps the current value silently.
namespace DevExpress.XtraEditors.Controls
{
    public enum ExceptionMode
    {
        DisplayError,
        NoAction
    }
}
