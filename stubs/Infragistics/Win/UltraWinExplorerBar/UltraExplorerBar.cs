// Stand-in for Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar (Infragistics): a tool
// palette of groups with their items, drawn by itself one row under the other. A left click on
// an item makes it the active and the checked item (raising ActiveItemChanged); a click on a
// group header collapses or expands the group. The control's own mouse events reach the caller,
// which finds the item under the mouse with ItemFromPoint.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBar : ScrollableControl, ISupportInitialize
    {
        private const int ImageSpace = 18;

        private UltraExplorerBarItem m_activeItem;

        public UltraExplorerBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            AutoScroll = true;
            BackColor = SystemColors.Window;
            Groups = new UltraExplorerBarGroupsCollection(this);
            GroupSettings = new UltraExplorerBarGroupSettings();
            ItemSettings = new UltraExplorerBarItemSettings();
        }

        public event ActiveItemChangedEventHandler ActiveItemChanged;

        public UltraExplorerBarGroupsCollection Groups { get; private set; }

        public UltraExplorerBarGroupSettings GroupSettings { get; private set; }

        public UltraExplorerBarItemSettings ItemSettings { get; private set; }

        /// <summary>
        /// Only stored in this stub and never read, unlike the library, where it lets the user drag
        /// groups into a new order.
        /// </summary>
        public bool NavigationAllowGroupReorder { get; set; }

        /// <summary>
        /// Only stored here, so this stub never shows a context menu of its own, unlike the
        /// library, where this turns the control's built-in context menu on or off.
        /// </summary>
        public bool ShowDefaultContextMenu { get; set; }

        /// <summary>
        /// Only stored in this stub, which always draws one list of group headers with their items
        /// below, unlike the library, where Style chooses among several layouts of the bar.
        /// </summary>
        public UltraExplorerBarStyle Style { get; set; }

        /// <summary>
        /// Only stored here as well, so drawing never depends on it, unlike the library, where
        /// ViewStyle chooses the visual theme of the bar.
        /// </summary>
        public UltraExplorerBarViewStyle ViewStyle { get; set; }

        public UltraExplorerBarItem ActiveItem
        {
            get { return m_activeItem; }
            set
            {
                if (m_activeItem == value)
                    return;
                m_activeItem = value;
                Invalidate();
                if (value != null && ActiveItemChanged != null)
                    ActiveItemChanged(this, new ItemEventArgs());
            }
        }

        /// <summary>The one checked item of the bar; setting it unchecks all others.</summary>
        public UltraExplorerBarItem CheckedItem
        {
            get { return AllItems.FirstOrDefault(i => i.Checked); }
            set
            {
                foreach (UltraExplorerBarItem item in AllItems)
                    item.SetChecked(item == value);
                Invalidate();
            }
        }

        private IEnumerable<UltraExplorerBarItem> AllItems
        {
            get { return Groups.SelectMany(g => g.Items); }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        private int ItemHeight
        {
            get { return ItemSettings.Height > 0 ? ItemSettings.Height : Font.Height + 6; }
        }

        public UltraExplorerBarItem GetItemByKey(string key)
        {
            return AllItems.FirstOrDefault(i => i.Key == key);
        }

        public UltraExplorerBarItem[] GetItemsByKey(string key)
        {
            return AllItems.Where(i => i.Key == key).ToArray();
        }

        /// <summary>The visible item at the point (client coordinates), or null over a header or empty space.</summary>
        public UltraExplorerBarItem ItemFromPoint(Point point)
        {
            return HitTest(point) as UltraExplorerBarItem;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ItemsChanged();
        }

        internal void ItemsChanged()
        {
            AutoScrollMinSize = new Size(0, Rows().Sum(r => r.Value.Height));
            Invalidate();
        }

        /// <summary>Called when an item leaves its group, so it is no longer the active item.</summary>
        internal void ForgetItem(UltraExplorerBarItem item)
        {
            if (m_activeItem == item)
                m_activeItem = null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            object hit = HitTest(e.Location);
            var group = hit as UltraExplorerBarGroup;
            if (group != null && e.Button == MouseButtons.Left)
            {
                group.Expanded = !group.Expanded;
                ItemsChanged();
            }
            var item = hit as UltraExplorerBarItem;
            if (item != null && e.Button == MouseButtons.Left)
            {
                if (item.Checked && GroupSettings.AllowItemUncheck == DefaultableBoolean.True)
                    item.SetChecked(false);
                else
                    CheckedItem = item;
                ActiveItem = item;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (var headerFont = new Font(Font, FontStyle.Bold))
            {
                foreach (KeyValuePair<object, Rectangle> row in Rows())
                {
                    Rectangle bounds = row.Value;
                    var group = row.Key as UltraExplorerBarGroup;
                    if (group != null)
                    {
                        g.FillRectangle(SystemBrushes.ControlLight, bounds);
                        g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                        TextRenderer.DrawText(g, (group.Expanded ? "\u25BC " : "\u25BA ") + group.Text, headerFont, Rectangle.Inflate(bounds, -4, 0), ForeColor,
                            TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        continue;
                    }
                    var item = (UltraExplorerBarItem)row.Key;
                    Appearance appearance = AppearanceOf(item);
                    appearance.Fill(g, Rectangle.Inflate(bounds, -1, -1), Enabled);
                    if (item.Checked)
                    {
                        using (var pen = new Pen(SystemColors.Highlight, 2))
                            g.DrawRectangle(pen, bounds.X + 1, bounds.Y + 1, bounds.Width - 3, bounds.Height - 3);
                    }
                    int indent = ItemSettings.ReserveImageSpace == DefaultableBoolean.True ? ImageSpace : 4;
                    Rectangle text = Rectangle.FromLTRB(bounds.Left + indent, bounds.Top, bounds.Right - 2, bounds.Bottom);
                    Color foreColor = appearance.ForeColor.IsEmpty ? ForeColor : appearance.ForeColor;
                    TextRenderer.DrawText(g, item.Text, item == m_activeItem ? headerFont : Font, text, foreColor,
                        TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }

        /// <summary>The item's own appearance where it sets a colour, else its group's, else the bar's.</summary>
        private Appearance AppearanceOf(UltraExplorerBarItem item)
        {
            foreach (UltraExplorerBarItemSettings settings in new[] { item.Settings, item.Group.ItemSettings, ItemSettings })
            {
                Appearance appearance = settings.AppearancesSmall.Appearance;
                if (!appearance.BackColor.IsEmpty || !appearance.ForeColor.IsEmpty)
                    return appearance;
            }
            return ItemSettings.AppearancesSmall.Appearance;
        }

        private object HitTest(Point point)
        {
            foreach (KeyValuePair<object, Rectangle> row in Rows())
            {
                if (row.Value.Contains(point))
                    return row.Key;
            }
            return null;
        }

        /// <summary>The group headers and visible items with their bounds in client coordinates, top to bottom.</summary>
        private IEnumerable<KeyValuePair<object, Rectangle>> Rows()
        {
            int y = AutoScrollPosition.Y;
            int width = ClientSize.Width;
            foreach (UltraExplorerBarGroup group in Groups)
            {
                yield return new KeyValuePair<object, Rectangle>(group, new Rectangle(0, y, width, HeaderHeight));
                y += HeaderHeight;
                if (!group.Expanded)
                    continue;
                foreach (UltraExplorerBarItem item in group.Items.Where(i => i.Visible))
                {
                    yield return new KeyValuePair<object, Rectangle>(item, new Rectangle(0, y, width, ItemHeight));
                    y += ItemHeight;
                }
            }
        }
    }
}
