// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit (DevExpress):
// settings of a popup container editor: the panel it shows and the least size of its drop-down.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }

        public Size PopupFormMinSize { get; set; }
    }
}
