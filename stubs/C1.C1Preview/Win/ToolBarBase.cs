// Stand-in for C1.Win.C1Preview (ComponentOne, not served): what the button groups of the preview's toolbar share.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public abstract class ToolBarBase
    {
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

        /// <summary>The group's buttons in the order the tool strip shows them.</summary>
        internal abstract ToolStripItem[] Items { get; }
    }
}
