// Stand-in for DevExpress.Utils.ToolTipControllerShowEventArgs (DevExpress): the text, title and
// icon of a hint shown with ToolTipController.ShowHint.
namespace DevExpress.Utils
{
    public class ToolTipControllerShowEventArgs : System.EventArgs
    {
        public string ToolTip { get; set; }
        public string Title { get; set; }
        public ToolTipIconType IconType { get; set; }
    }
}
