// Stand-in for C1.Win.C1Preview (ComponentOne, not served): the page view buttons of the preview's toolbar.
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
    public class PageToolBar : ToolBarBase
    {
        public ToolStripButton Single { get; } = new ToolStripButton("Single");
        public ToolStripButton Continuous { get; } = new ToolStripButton("Continuous");
        public ToolStripButton Facing { get; } = new ToolStripButton("Facing");
        public ToolStripButton FacingContinuous { get; } = new ToolStripButton("Facing continuous");

        internal override ToolStripItem[] Items
        {
            get { return new ToolStripItem[] { Single, Continuous, Facing, FacingContinuous }; }
        }
    }
}
