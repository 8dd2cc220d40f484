using System.Windows.Forms;

namespace Jalbeno.Core.Controls.Filter
{
    /// <summary>A tool strip item dropping a check box tree down (DropDownTreeNewControl).</summary>
    public class DropDownTreeToolStripItem : ToolStripControlHost
    {
        public DropDownTreeToolStripItem()
            : base(new DropDownTreeNewControl())
        {
        }

        public DropDownTreeNewControl DropDownTreeNewControl
        {
            get { return (DropDownTreeNewControl)Control; }
        }

        public string NullText
        {
            get { return DropDownTreeNewControl.NullText; }
            set { DropDownTreeNewControl.NullText = value; }
        }

        public ctrlTreeView Tree
        {
            get { return DropDownTreeNewControl.Tree; }
            set { DropDownTreeNewControl.Tree = value; }
        }
    }
}
