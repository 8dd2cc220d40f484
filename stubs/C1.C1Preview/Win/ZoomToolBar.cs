// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the zoom buttons of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class ZoomToolBar : ToolBarBase
    {
        public ToolStripButton ZoomIn { get; } = new ToolStripButton("+");
        public ToolStripButton ZoomOut { get; } = new ToolStripButton("-");
        public ToolStripSplitButton ZoomTool { get; } = new ToolStripSplitButton("Zoom");
        public ToolStripMenuItem ZoomInTool { get; } = new ToolStripMenuItem("Zoom in");
        public ToolStripMenuItem ZoomOutTool { get; } = new ToolStripMenuItem("Zoom out");
        /// <summary>
        /// Stored only here: setting these changes no button's ToolTipText, while C1Preview shows
        /// them as the zoom tooltips.
        /// </summary>
        public string ToolTipToolZoomIn { get; set; }
        public string ToolTipToolZoomOut { get; set; }
        public string ToolTipZoomFactor { get; set; }

        internal override ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { ZoomOut, ZoomIn, ZoomTool }; }
        }
    }
}
