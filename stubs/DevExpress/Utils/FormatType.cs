// Stand-in for DevExpress.Utils.FormatType (DevExpress): how a display format string is applied.

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
}
