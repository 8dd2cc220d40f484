// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit (DevExpress): settings of a
// time editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }
}
