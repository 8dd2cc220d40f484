// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the page navigation of the preview's toolbar, with the number of the page shown.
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
        /// <summary>The number of the page shown.</summary>
        public ToolStripLabel PageNo { get; } = new ToolStripLabel("0");
        public ToolStripLabel LblOfPages { get; } = new ToolStripLabel("of 0");
        public string ToolTipPageNo { get; set; }

        internal override ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { GoFirst, GoPrev, LblPage, PageNo, LblOfPages, GoNext, GoLast, HistoryPrev, HistoryNext }; }
        }
    }
}
