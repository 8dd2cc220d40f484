// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the page navigation of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class NavigationToolBar
    {
        public ToolStripButton GoFirst { get; } = new ToolStripButton("|<");
        public ToolStripButton GoPrev { get; } = new ToolStripButton("<");
        public ToolStripButton GoNext { get; } = new ToolStripButton(">");
        public ToolStripButton GoLast { get; } = new ToolStripButton(">|");
        public ToolStripButton HistoryPrev { get; } = new ToolStripButton("Back");
        public ToolStripButton HistoryNext { get; } = new ToolStripButton("Forward");
        public ToolStripLabel LblPage { get; } = new ToolStripLabel("Page");
        public ToolStripLabel LblOfPages { get; } = new ToolStripLabel("of 0");
        public string ToolTipPageNo { get; set; }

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
            get { return new ToolStripItem[] { GoFirst, GoPrev, LblPage, LblOfPages, GoNext, GoLast, HistoryPrev, HistoryNext }; }
        }
    }
}
