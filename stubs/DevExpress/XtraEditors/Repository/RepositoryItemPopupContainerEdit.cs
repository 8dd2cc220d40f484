// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit (DevExpress): the
// settings of a popup container editor: the control its drop-down shows and the drop-down's least size.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupContainerEdit()
        {
            Buttons.Add(new Controls.EditorButton(Controls.ButtonPredefines.Combo));
        }

        public Control PopupControl { get; set; }

        public Size PopupFormMinSize { get; set; }
    }
}
