using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A lookup editor in a tool strip.</summary>
    public class LookUpEditToolStripItem : ToolStripControlHost
    {
        public LookUpEditToolStripItem()
            : base(new LookUpEdit { Width = 150 })
        {
        }

        public LookUpEdit LookUpEditControl
        {
            get { return (LookUpEdit)Control; }
        }
    }
}
