// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl (DevExpress): a list of items with check
// boxes (a Windows Forms checked list box); the checked items are CheckedListBoxItems.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : UserControl
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection(m_list);
            Controls.Add(m_list);
            m_list.ItemCheck += (sender, e) => Items[e.Index].CheckState = e.NewValue;
        }

        public CheckedListBoxItemCollection Items { get; private set; }

        public IEnumerable<CheckedListBoxItem> CheckedItems
        {
            get { return Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).ToList(); }
        }

        public void SetItemChecked(int index, bool value)
        {
            m_list.SetItemChecked(index, value);
            Items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked;
        }

        public void UnCheckAll()
        {
            for (int i = 0; i < Items.Count; i++) SetItemChecked(i, false);
        }
    }
}
