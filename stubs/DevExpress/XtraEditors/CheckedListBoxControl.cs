// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl (DevExpress): a list of check boxes, one
// per entry of Items, on a Windows Forms CheckedListBox.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private bool m_filling;

        public CheckedListBoxControl()
        {
            Items = new CheckedListBoxItemCollection();
            Items.Changed += (s, e) => Fill();
            m_list.ItemCheck += (s, e) => { if (!m_filling) Items[e.Index].CheckState = e.NewValue; };
            Controls.Add(m_list);
        }

        public CheckedListBoxItemCollection Items { get; private set; }

        /// <summary>The checked entries.</summary>
        public IList<CheckedListBoxItem> CheckedItems
        {
            get { return Items.Where(i => i.CheckState == CheckState.Checked).ToList(); }
        }

        public void SetItemChecked(int index, bool value)
        {
            Items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked;
            Fill();
        }

        /// <summary>
        /// Empty in this stub, so Items changes made between BeginInit and EndInit refill the list
        /// at once; DevExpress holds back updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void UnCheckAll()
        {
            foreach (CheckedListBoxItem item in Items) item.CheckState = CheckState.Unchecked;
            Fill();
        }

        private void Fill()
        {
            m_filling = true;
            m_list.Items.Clear();
            foreach (CheckedListBoxItem item in Items) m_list.Items.Add(item, item.CheckState);
            m_filling = false;
        }
    }
}
