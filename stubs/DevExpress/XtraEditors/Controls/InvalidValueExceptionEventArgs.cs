// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs (DevExpress): raised
// when an editor's text failed validation; handlers choose the ExceptionMode.
namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : System.EventArgs
    {
        public InvalidValueExceptionEventArgs()
        {
            ExceptionMode = ExceptionMode.DisplayError;
        }

        public ExceptionMode ExceptionMode { get; set; }
    }
}
