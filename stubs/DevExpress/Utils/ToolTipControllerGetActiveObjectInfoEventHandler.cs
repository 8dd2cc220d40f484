// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler (DevExpress): handler that supplies tooltip text.

namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}
