// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the page navigation of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class NavigationToolBar : ToolBarBase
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

        internal override ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { GoFirst, GoPrev, LblPage, LblOfPages, GoNext, GoLast, HistoryPrev, HistoryNext }; }
        }
    }
}
