// Stand-in for DevExpress.XtraBars.BarCheckItem (DevExpress): an item that is checked or not;
// CheckedChanged comes on every change, from a click or from code.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarItem
    {
        private bool m_checked;

        public event ItemClickEventHandler CheckedChanged;

        public CheckBoxVisibility CheckBoxVisibility { get; set; }

        public bool Checked
        {
            get { return m_checked; }
            set
            {
                if (m_checked == value)
                    return;
                m_checked = value;
                foreach (var item in ToolStripItems)
                {
                    var button = item as ToolStripButton;
                    if (button != null) button.Checked = value;
                    var menuItem = item as ToolStripMenuItem;
                    if (menuItem != null) menuItem.Checked = value;
                }
                if (CheckedChanged != null)
                    CheckedChanged(this, new ItemClickEventArgs(this));
            }
        }

        /// <summary>
        /// A click on these items toggles Checked but never raises ItemClick, unlike DevExpress,
        /// where clicking a check item also raises ItemClick.
        /// </summary>
        protected override ToolStripItem CreateToolStripItemCore(bool inMenu)
        {
            if (inMenu)
            {
                var menuItem = new ToolStripMenuItem { CheckOnClick = true, Checked = m_checked };
                menuItem.CheckedChanged += (sender, e) => Checked = menuItem.Checked;
                return menuItem;
            }

            var button = new ToolStripButton { CheckOnClick = true, Checked = m_checked };
            button.CheckedChanged += (sender, e) => Checked = button.Checked;
            return button;
        }
    }
}
