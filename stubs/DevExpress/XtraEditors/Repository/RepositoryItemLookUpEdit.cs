// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (DevExpress): a lookup
// editor that shows, for a key value, the DisplayMember of the data source row whose
// ValueMember equals it; its popup shows Columns.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public LookUpColumnInfoCollection Columns { get; private set; }
    }
}
