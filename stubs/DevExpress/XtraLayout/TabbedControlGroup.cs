// Stand-in for DevExpress.XtraLayout.TabbedControlGroup (DevExpress): groups shown one at a time, chosen
// by their tabs.
namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Unlike DevExpress, this stub has no AddTabPage; pages join only through TabPages.
    /// </summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        private int m_selectedIndex;

        public TabbedControlGroup()
        {
            TabPages = new LayoutItemCollection(this);
        }

        public LayoutItemCollection TabPages { get; private set; }

        public int SelectedTabPageIndex
        {
            get { return m_selectedIndex; }
            set
            {
                m_selectedIndex = value;
                if (Owner != null)
                    Owner.PerformItemLayout();
            }
        }

        public LayoutControlGroup SelectedTabPage
        {
            get { return m_selectedIndex >= 0 && m_selectedIndex < TabPages.Count ? TabPages[m_selectedIndex] as LayoutControlGroup : null; }
            set { SelectedTabPageIndex = TabPages.IndexOf(value); }
        }

        internal override void Attach(LayoutControl owner)
        {
            base.Attach(owner);
            foreach (BaseLayoutItem page in TabPages)
                page.Attach(owner);
        }
    }
}
