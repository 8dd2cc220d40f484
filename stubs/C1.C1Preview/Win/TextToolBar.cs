// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the text tools of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class TextToolBar
    {
        public ToolStripButton Hand { get; } = new ToolStripButton("Hand");
        public ToolStripButton SelectText { get; } = new ToolStripButton("Select");
        public ToolStripButton Find { get; } = new ToolStripButton("Find");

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
            get { return new ToolStripItem[] { Hand, SelectText, Find }; }
        }
    }
}
