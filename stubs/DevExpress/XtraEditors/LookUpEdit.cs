// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress): a lookup editor whose popup lists the
// data source rows in the columns of Properties.Columns.
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : LookUpEditBase
    {
        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        /// <summary>The index of the chosen row in the data source (-1: none); setting it chooses the row.</summary>
        public int ItemIndex
        {
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set { EditValue = value < 0 ? null : Properties.GetKeyValue(value); }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        /// <summary>Without columns the display member is shown.</summary>
        protected override LookUpColumnInfo[] GetPopupColumns()
        {
            if (Properties.Columns.Count > 0) return Properties.Columns.Cast<LookUpColumnInfo>().ToArray();
            return new[] { new LookUpColumnInfo(Properties.DisplayMember) };
        }
    }
}
