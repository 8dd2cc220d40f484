// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs (DevExpress): raised
// when an editor's text failed validation; handlers choose the ExceptionMode.
namespace DevExpress.XtraEditors.Controls
{
    public class InvalidValueExceptionEventArgs : System.EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText;
            Value = value;
            ExceptionMode = ExceptionMode.DisplayError;
        }

        public string ErrorText { get; set; }
        public object Value { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }
}
