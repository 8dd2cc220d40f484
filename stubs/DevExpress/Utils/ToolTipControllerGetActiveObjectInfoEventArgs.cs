// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs (DevExpress): asks
// for the tooltip of the point under the mouse.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Point controlMousePosition)
        {
            ControlMousePosition = controlMousePosition;
        }

        public Point ControlMousePosition { get; private set; }

        public ToolTipControlInfo Info { get; set; }
    }
}
