// Stand-in for DevExpress.XtraNavBar.NavPaneOptions (DevExpress): navigation pane settings (the
// stand-in draws the explorer bar look only).
namespace DevExpress.XtraNavBar
{
    public class NavPaneOptions
    {
        public int ExpandedWidth { get; set; }
    }
}
