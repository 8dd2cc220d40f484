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
            // The drop-down button opens the list of the rows to pick from.
            LookUpEditControl.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        }

        public LookUpEdit LookUpEditControl
        {
            get { return (LookUpEdit)Control; }
        }
    }
}
