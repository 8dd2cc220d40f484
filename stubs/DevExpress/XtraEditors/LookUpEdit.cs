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

        /// <summary>Raised when the typed text is the display text of no row; a handler may add the row.</summary>
        public event ProcessNewValueEventHandler ProcessNewValue;

        /// <summary>The index of the value's row in the data source; -1 when there is none.</summary>
        public int ItemIndex
        {
            get { return Properties.GetIndexByKeyValue(EditValue); }
            set { EditValue = Properties.GetKeyValue(value); }
        }

        /// <summary>Unknown text goes to ProcessNewValue first; a handled one is parsed again (or keeps what the handler set).</summary>
        protected override bool TryParseText(string text, out object value)
        {
            if (base.TryParseText(text, out value)) return true;
            if (ProcessNewValue == null) return false;
            var e = new ProcessNewValueEventArgs(text);
            object before = EditValue;
            ProcessNewValue(this, e);
            if (base.TryParseText(text, out value)) return true;
            value = EditValue;
            return e.Handled || !Equals(before, EditValue);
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
