// Stand-in for DevExpress.Utils.ToolTipItem (DevExpress): one text line of a super tooltip.
namespace DevExpress.Utils
{
    public class ToolTipItem
    {
        public string Text { get; set; }
    }
}
