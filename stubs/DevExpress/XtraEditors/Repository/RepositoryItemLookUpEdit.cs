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
            Appearance = new DevExpress.Utils.AppearanceObject();
        }

        public LookUpColumnInfoCollection Columns { get; private set; }

        public DevExpress.Utils.AppearanceObject Appearance { get; private set; }

        /// <summary>The button that stands for an action (e.g. "new") rather than opening the list.</summary>
        public int ActionButtonIndex { get; set; }

        /// <summary>The first row whose display text is the text; null when none is.</summary>
        public object GetDataSourceRowByDisplayValue(object displayValue)
        {
            int index = GetIndexByDisplayText(System.Convert.ToString(displayValue));
            return index < 0 ? null : GetDataSourceRowByKeyValue(GetKeyValue(index));
        }
    }
}
