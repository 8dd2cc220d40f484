// Stand-in for DevExpress.XtraEditors.GridLookUpEdit (DevExpress): a lookup editor whose popup lists
// the rows in the columns of Properties.View (the display member when it has none).
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : LookUpEditBase
    {
        public new RepositoryItemGridLookUpEdit Properties
        {
            get { return (RepositoryItemGridLookUpEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemGridLookUpEdit();
        }

        protected override LookUpColumnInfo[] GetPopupColumns()
        {
            if (Properties.View.Columns.Count > 0)
                return Properties.View.Columns.Select(c => new LookUpColumnInfo(c.FieldName) { Caption = c.Caption }).ToArray();
            return new[] { new LookUpColumnInfo(Properties.DisplayMember) };
        }
    }
}
