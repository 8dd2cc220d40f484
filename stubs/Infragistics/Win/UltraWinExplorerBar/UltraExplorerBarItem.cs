// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem (Infragistics): a
// clickable entry of an explorer bar group with a key, a text, a tag and its own appearance.
// Setting Active or Checked makes it the bar's active or checked item.

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarItem
    {
        private string m_text;
        private bool m_visible = true;
        private bool m_checked;

        public UltraExplorerBarItem()
        {
            Settings = new UltraExplorerBarItemSettings();
            Settings.AppearancesSmall.Appearance.Changed += (sender, e) => Invalidate();
        }

        public string Key { get; set; }

        public object Tag { get; set; }

        public UltraExplorerBarItemSettings Settings { get; private set; }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; Invalidate(); }
        }

        public bool Visible
        {
            get { return m_visible; }
            set
            {
                m_visible = value;
                if (ExplorerBar != null)
                    ExplorerBar.ItemsChanged();
            }
        }

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                if (value && ExplorerBar != null)
                    ExplorerBar.CheckedItem = this;
                else
                    m_checked = value;
                Invalidate();
            }
        }

        public bool Active
        {
            get { return ExplorerBar != null && ExplorerBar.ActiveItem == this; }
            set
            {
                if (ExplorerBar == null)
                    return;
                if (value)
                    ExplorerBar.ActiveItem = this;
                else if (ExplorerBar.ActiveItem == this)
                    ExplorerBar.ActiveItem = null;
            }
        }

        internal UltraExplorerBarGroup Group { get; set; }

        internal UltraExplorerBar ExplorerBar
        {
            get { return Group == null ? null : Group.ExplorerBar; }
        }

        /// <summary>Set by the bar when another item becomes the checked one.</summary>
        internal void SetChecked(bool value)
        {
            m_checked = value;
        }

        private void Invalidate()
        {
            if (ExplorerBar != null)
                ExplorerBar.Invalidate();
        }
    }
}
