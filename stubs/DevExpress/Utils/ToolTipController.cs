// Stand-in for DevExpress.Utils.ToolTipController (DevExpress): shows the tooltip that its
// GetActiveObjectInfo handlers give for the point under the mouse (on a Windows Forms ToolTip).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ToolTipController : Component
    {
        private readonly ToolTip m_toolTip = new ToolTip();

        public ToolTipController(IContainer container)
        {
            container.Add(this);
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        /// <summary>Asks the handlers for the tooltip at the point; a given text overrides the default.</summary>
        internal void ShowToolTip(Control control, Point point, string defaultText)
        {
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(point);
            if (GetActiveObjectInfo != null)
                GetActiveObjectInfo(this, args);

            string text = args.Info != null ? args.Info.Text : defaultText;
            if (m_toolTip.GetToolTip(control) != (text ?? string.Empty))
                m_toolTip.SetToolTip(control, text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
