// Stand-in for Microsoft.SqlServer.MessageBox (Microsoft.ExceptionMessageBox), which is not served.
namespace Microsoft.SqlServer.MessageBox
{
    public enum ExceptionMessageBoxButtons
    {
        Custom
    }
}
