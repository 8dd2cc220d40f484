// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit (DevExpress): a drop-down list of check
// boxes, one per row of the data source; the value is the checked rows' values joined by the
// separator (e.g. "1, 3"), an empty string when none is checked; of entries given directly, the
// checked ones' texts, also as they are given.
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private CheckedListBox m_list;

        public CheckedComboBoxEdit()
        {
            Properties.Items.Changed += (sender, e) => EditValue = CheckedItemsText();
        }

        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckedComboBoxEdit();
        }

        protected override bool AllowTyping
        {
            get { return false; }
        }

        protected override Control CreatePopupControl()
        {
            m_list = new CheckedListBox { CheckOnClick = true, Width = Width, Height = 120 };
            if (Properties.Items.Count > 0)
            {
                foreach (CheckedListBoxItem item in Properties.Items) m_list.Items.Add(item, item.CheckState == CheckState.Checked);
                return m_list;
            }
            var checkedValues = Properties.SplitValues(EditValue);
            for (int i = 0; i < Properties.RowCount; i++)
            {
                object value = Properties.GetKeyValue(i);
                m_list.Items.Add(Properties.GetDisplayText(value), checkedValues.Contains(System.Convert.ToString(value, CultureInfo.InvariantCulture)));
            }
            return m_list;
        }

        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            if (closeMode != PopupCloseMode.Cancel && Properties.Items.Count > 0)
            {
                // Entries given directly: their check states change, the value is the checked texts.
                for (int i = 0; i < Properties.Items.Count; i++)
                    Properties.Items[i].CheckState = m_list.GetItemChecked(i) ? CheckState.Checked : CheckState.Unchecked;
                EditValue = CheckedItemsText();
            }
            else if (closeMode != PopupCloseMode.Cancel)
            {
                EditValue = string.Join(Properties.SeparatorChar + " ", m_list.CheckedIndices.Cast<int>()
                    .Select(i => System.Convert.ToString(Properties.GetKeyValue(i), CultureInfo.InvariantCulture)));
            }
            m_list.Dispose();
            Focus();
        }

        /// <summary>The texts of the checked entries given directly, joined by the separator.</summary>
        private string CheckedItemsText()
        {
            return string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        }
    }
}
