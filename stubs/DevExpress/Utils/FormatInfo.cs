// Stand-in for DevExpress.Utils.FormatInfo (DevExpress): the display format of a column.
namespace DevExpress.Utils
{
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }
    }
}
