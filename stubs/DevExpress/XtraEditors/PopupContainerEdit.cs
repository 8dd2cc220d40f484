// Stand-in for DevExpress.XtraEditors.PopupContainerEdit (DevExpress): an editor whose drop-down shows
// the panel of Properties.PopupControl, at least PopupFormMinSize large; its text is not typed.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        public PopupContainerEdit()
        {
            Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo));
        }

        public new RepositoryItemPopupContainerEdit Properties
        {
            get { return (RepositoryItemPopupContainerEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPopupContainerEdit();
        }

        protected override bool AllowTyping
        {
            get { return false; }
        }

        protected override Control CreatePopupControl()
        {
            Control panel = (Control)Properties.PopupControl ?? new Panel();
            Size minimum = Properties.PopupFormMinSize;
            panel.Size = new Size(System.Math.Max(panel.Width, minimum.Width), System.Math.Max(panel.Height, minimum.Height));
            return panel;
        }

        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            // Closing never changes EditValue in this stub; DevExpress raises QueryResultValue so
            // that a handler can set the value.
            Focus();
        }
    }
}
