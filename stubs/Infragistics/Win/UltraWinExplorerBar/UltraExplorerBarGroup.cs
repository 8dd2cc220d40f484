// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup (Infragistics): a
// group of items under a header; a click on the header collapses or expands it.

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarGroup
    {
        private string m_text;

        public UltraExplorerBarGroup()
        {
            Items = new UltraExplorerBarItemsCollection(this);
            ItemSettings = new UltraExplorerBarItemSettings();
            Expanded = true;
        }

        public string Key { get; set; }

        public string Text
        {
            get { return m_text; }
            set
            {
                m_text = value;
                if (ExplorerBar != null)
                    ExplorerBar.Invalidate();
            }
        }

        public UltraExplorerBarItemsCollection Items { get; private set; }

        /// <summary>The item settings this group gives its items.</summary>
        internal UltraExplorerBarItemSettings ItemSettings { get; private set; }

        internal bool Expanded { get; set; }

        internal UltraExplorerBar ExplorerBar { get; set; }

        /// <summary>Puts the item settings of the group back to their defaults.</summary>
        public void ResetItemSettings()
        {
            ItemSettings = new UltraExplorerBarItemSettings();
            if (ExplorerBar != null)
                ExplorerBar.ItemsChanged();
        }
    }
}
