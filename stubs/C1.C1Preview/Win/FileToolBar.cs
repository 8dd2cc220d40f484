// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the file buttons of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class FileToolBar
    {
        public ToolStripButton Open { get; } = new ToolStripButton("Open");
        public ToolStripButton Save { get; } = new ToolStripButton("Save");
        public ToolStripButton Print { get; } = new ToolStripButton("Print");
        public ToolStripButton PageSetup { get; } = new ToolStripButton("Page setup");
        public ToolStripButton Reflow { get; } = new ToolStripButton("Reflow");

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
            get { return new ToolStripItem[] { Open, Save, Print, PageSetup, Reflow }; }
        }
    }
}
