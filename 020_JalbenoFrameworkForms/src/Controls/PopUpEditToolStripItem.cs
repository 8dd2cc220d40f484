using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>An editor in a tool strip whose drop-down shows a control of the caller's.</summary>
    public class PopUpEditToolStripItem : ToolStripControlHost
    {
        public PopUpEditToolStripItem() : base(new PopupContainerEdit { Width = 150 })
        {
        }

        public PopupContainerEdit LookUpEditControl
        {
            get { return (PopupContainerEdit)Control; }
        }

        public Control PopupControl
        {
            get { return LookUpEditControl.Properties.PopupControl; }
            set { LookUpEditControl.Properties.PopupControl = value; }
        }
    }
}
