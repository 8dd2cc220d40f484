// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress): settings of a
// date editor: its display format and edit mask, and whether it offers to clear the date.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            DisplayFormat = new FormatInfo { FormatString = "d" };
        }

        public bool ShowClear { get; set; }

        public string EditMask { get; set; }

        public FormatInfo DisplayFormat { get; private set; }

        protected override string GetDisplayTextCore(object editValue)
        {
            if (editValue is System.DateTime)
                return ((System.DateTime)editValue).ToString(string.IsNullOrEmpty(DisplayFormat.FormatString) ? "d" : DisplayFormat.FormatString);
            return base.GetDisplayTextCore(editValue);
        }
    }
}
