// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the text tools of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class TextToolBar : ToolBarBase
    {
        public ToolStripButton Hand { get; } = new ToolStripButton("Hand");
        public ToolStripButton SelectText { get; } = new ToolStripButton("Select");
        public ToolStripButton Find { get; } = new ToolStripButton("Find");

        internal override ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { Hand, SelectText, Find }; }
        }
    }
}
