// Stand-in for DevExpress.Utils.Menu.DXMenuItem (DevExpress): an item of a popup menu, shown as a
// Windows Forms menu item.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem(string caption)
        {
            Caption = caption;
            Visible = true;
            Enabled = true;
        }

        public event EventHandler Click;

        /// <summary>
        /// Caption is private in this stub, unlike DevExpress, where it can be read and set from
        /// outside.
        /// </summary>
        private string Caption { get; set; }

        public Image Image { get; set; }

        public bool Visible { get; set; }

        public bool Enabled { get; set; }

        public object Tag { get; set; }

        internal ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            item.Click += (sender, e) => { if (Click != null) Click(this, EventArgs.Empty); };
            return item;
        }
    }
}
