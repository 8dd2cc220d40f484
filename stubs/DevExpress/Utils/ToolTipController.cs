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

        public ToolTipController()
        {
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public bool ShowBeak { get; set; }

        public bool Rounded { get; set; }

        private Control m_hintOwner;

        /// <summary>Shows the hint at a screen point until HideHint.</summary>
        public void ShowHint(ToolTipControllerShowEventArgs args, Point screenPoint)
        {
            HideHint();
            m_hintOwner = Form.ActiveForm;
            if (m_hintOwner == null)
                return;
            m_toolTip.ToolTipTitle = args.Title ?? string.Empty;
            m_toolTip.ToolTipIcon = args.IconType == ToolTipIconType.Information ? ToolTipIcon.Info : ToolTipIcon.None;
            m_toolTip.Show(args.ToolTip ?? string.Empty, m_hintOwner, m_hintOwner.PointToClient(screenPoint));
        }

        public void HideHint()
        {
            if (m_hintOwner != null)
                m_toolTip.Hide(m_hintOwner);
            m_hintOwner = null;
        }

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
