// Stand-in for DevExpress.Utils.ToolTipControlInfo (DevExpress): the object under the mouse and
// the tooltip text shown for it.
namespace DevExpress.Utils
{
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text)
        {
            Object = obj;
            Text = text;
        }

        public object Object { get; private set; }

        public string Text { get; private set; }
    }
}
