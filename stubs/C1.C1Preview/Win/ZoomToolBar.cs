// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the zoom buttons of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class ZoomToolBar
    {
        public ToolStripButton ZoomIn { get; } = new ToolStripButton("+");
        public ToolStripButton ZoomOut { get; } = new ToolStripButton("-");
        public ToolStripSplitButton ZoomTool { get; } = new ToolStripSplitButton("Zoom");
        public ToolStripMenuItem ZoomInTool { get; } = new ToolStripMenuItem("Zoom in");
        public ToolStripMenuItem ZoomOutTool { get; } = new ToolStripMenuItem("Zoom out");
        public string ToolTipToolZoomIn { get; set; }
        public string ToolTipToolZoomOut { get; set; }
        public string ToolTipZoomFactor { get; set; }

        private ToolStrip m_toolStrip;

        /// <summary>The tool strip holding the group's buttons.</summary>
        public ToolStrip ToolStrip
        {
            get
            {
                if (m_toolStrip == null)
                {
                    m_toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
                    m_toolStrip.Items.AddRange(Items);
                }
                return m_toolStrip;
            }
        }

        internal ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { ZoomOut, ZoomIn, ZoomTool }; }
        }
    }
}
