// Stand-in for DevExpress.XtraEditors.PopupContainerEdit (DevExpress): an editor whose drop-down shows
// a control of the caller's (Properties.PopupControl); Closed follows the drop-down.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        public event ClosedEventHandler Closed;

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        protected override Control CreatePopupControl()
        {
            Control control = Properties.PopupControl ?? new Panel();
            Size least = Properties.PopupFormMinSize;
            control.Size = new Size(System.Math.Max(control.Width, least.Width), System.Math.Max(control.Height, least.Height));
            return control;
        }

        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            if (Closed != null) Closed(this, new ClosedEventArgs(closeMode));
        }
    }
}
