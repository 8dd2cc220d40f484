// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit (DevExpress): settings
// of a lookup editor whose popup is a grid view.
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemGridLookUpEdit()
        {
            View = new GridView();
        }

        public GridView View { get; private set; }
    }
}
