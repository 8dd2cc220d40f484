// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the file buttons of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    /// <summary>
    /// Five file buttons labelled with text, which the tool strip shows in this order.
    /// </summary>
    public class FileToolBar : ToolBarBase
    {
        public ToolStripButton Open { get; } = new ToolStripButton("Open");
        public ToolStripButton Save { get; } = new ToolStripButton("Save");
        public ToolStripButton Print { get; } = new ToolStripButton("Print");
        public ToolStripButton PageSetup { get; } = new ToolStripButton("Page setup");
        public ToolStripButton Reflow { get; } = new ToolStripButton("Reflow");

        internal override ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { Open, Save, Print, PageSetup, Reflow }; }
        }
    }
}
