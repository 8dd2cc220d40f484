// Stand-in for DevExpress.XtraBars.BarItem (DevExpress): a command of a ribbon, menu or status bar,
// shown through Windows Forms tool strip items that follow its caption and state.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private string m_caption;
        private bool m_enabled = true;

        internal readonly List<ToolStripItem> ToolStripItems = new List<ToolStripItem>();

        public event ItemClickEventHandler ItemClick;

        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                foreach (var item in ToolStripItems)
                    item.Text = value;
            }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                m_enabled = value;
                foreach (var item in ToolStripItems)
                    item.Enabled = value;
            }
        }

        public int Id { get; set; }

        /// <summary>
        /// ImageIndex puts no image on the tool strip items in this stub, unlike DevExpress, which
        /// shows the image at that index from the manager's image list.
        /// </summary>
        public int ImageIndex { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public Guid CategoryGuid { get; set; }

        public RibbonItemStyles RibbonStyle { get; set; }

        public BarItemPaintStyle PaintStyle { get; set; }

        public void PerformClick()
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }

        internal virtual BarItemLink CreateLink()
        {
            return new BarItemLink(this);
        }

        /// <summary>A tool strip item for a link of this item; captionless items show the fallback text.</summary>
        internal ToolStripItem CreateToolStripItem(bool inMenu, string fallbackText)
        {
            ToolStripItem item = CreateToolStripItemCore(inMenu);
            item.Text = string.IsNullOrEmpty(Caption) ? fallbackText : Caption;
            item.Enabled = Enabled;
            ToolStripItems.Add(item);
            return item;
        }

        protected virtual ToolStripItem CreateToolStripItemCore(bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (sender, e) => PerformClick();
            return item;
        }
    }
}
