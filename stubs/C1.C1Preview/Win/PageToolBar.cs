// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the page view buttons of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class PageToolBar
    {
        public ToolStripButton Single { get; } = new ToolStripButton("Single");
        public ToolStripButton Continuous { get; } = new ToolStripButton("Continuous");
        public ToolStripButton Facing { get; } = new ToolStripButton("Facing");
        public ToolStripButton FacingContinuous { get; } = new ToolStripButton("Facing continuous");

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
            get { return new ToolStripItem[] { Single, Continuous, Facing, FacingContinuous }; }
        }
    }
}
