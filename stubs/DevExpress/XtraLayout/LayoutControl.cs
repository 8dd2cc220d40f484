// Stand-in for DevExpress.XtraLayout.LayoutControl (DevExpress): lays its items out in one column,
// each a caption label (with an info icon whose tool tip is the item's) left of its control, which
// fills the width; items the designer placed (with a location) stand where it placed them, the pages
// of a tabbed group behind tab buttons; drawn with Windows Forms, without customization or skins.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Control, System.ComponentModel.ISupportInitialize
    {
        private readonly ToolTip m_toolTip = new ToolTip();
        private int m_updating;

        public LayoutControl()
        {
            OptionsView = new OptionsView();
            OptionsCustomizationForm = new OptionsCustomizationForm();
            m_root = new LayoutControlGroup(this);
        }

        private LayoutControlGroup m_root;

        public OptionsView OptionsView { get; private set; }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutControlGroup Root
        {
            get { return m_root; }
            set
            {
                m_root = value;
                m_root.Attach(this);
                PerformItemLayout();
            }
        }

        /// <summary>The control items of the layout, in groups and tab pages too.</summary>
        private IEnumerable<LayoutControlItem> AllControlItems(BaseLayoutItem item)
        {
            var group = item as LayoutControlGroup;
            var tabs = item as TabbedControlGroup;
            IEnumerable<BaseLayoutItem> children = group != null ? group.Items : tabs != null ? tabs.TabPages : Enumerable.Empty<BaseLayoutItem>();
            return (item is LayoutControlItem ? new[] { (LayoutControlItem)item } : Enumerable.Empty<LayoutControlItem>()).Concat(children.SelectMany(AllControlItems));
        }

        public void BeginUpdate()
        {
            m_updating++;
        }

        public void EndUpdate()
        {
            if (--m_updating == 0)
                PerformItemLayout();
        }

        /// <summary>
        /// Both init calls do nothing in this stub, while DevExpress suspends the layout between
        /// BeginInit and EndInit.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        /// <summary>The item of the control; null when no item holds it.</summary>
        public LayoutControlItem GetItemByControl(Control control)
        {
            return AllControlItems(Root).FirstOrDefault(i => i.Control == control);
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            PerformItemLayout();
        }

        internal void PerformItemLayout()
        {
            if (m_updating > 0)
                return;
            SuspendLayout();
            foreach (Control child in Controls.Cast<Control>().ToList())
            {
                if (!AllControlItems(Root).Any(i => i.Control == child))
                    Controls.Remove(child);
            }
            if (Root.Items.Any(i => i.Location.HasValue))
            {
                foreach (LayoutControlItem item in AllControlItems(Root).Where(i => i.Control != null))
                    item.Control.Visible = item.Visibility != Utils.LayoutVisibility.Never;
                PlaceDesigned(Root, Point.Empty);
                ResumeLayout();
                return;
            }
            // This column layout ignores each item's Visibility, so an item set to
            // LayoutVisibility.Never still shows, while DevExpress hides such items.
            int top = 0;
            foreach (LayoutControlItem item in Root.Items.OfType<LayoutControlItem>())
            {
                int textWidth = item.TextSize.Width;
                // The caption label is made even when TextVisible is false or the text is empty,
                // while DevExpress shows no caption then and gives its room to the control.
                var label = new Label { Text = item.Text, Left = item.Padding.Left, Top = top + item.Padding.Top, Width = textWidth, Height = item.TextSize.Height, Image = item.Image, ImageAlign = item.ImageAlignment };
                if (!string.IsNullOrEmpty(item.OptionsToolTip.IconToolTip))
                    m_toolTip.SetToolTip(label, item.OptionsToolTip.IconToolTip);
                Controls.Add(label);
                if (item.Control != null)
                {
                    int left = item.Padding.Left + textWidth + item.TextToControlDistance;
                    item.Control.SetBounds(left, top + item.Padding.Top, System.Math.Max(0, Width - left - item.Padding.Right), item.Height - item.Padding.Top - item.Padding.Bottom);
                    if (!Controls.Contains(item.Control))
                        Controls.Add(item.Control);
                }
                top += item.Height;
            }
            ResumeLayout();
        }

        /// <summary>Places the items of a group where the designer put them, relative to the group's origin.</summary>
        private void PlaceDesigned(LayoutControlGroup group, Point origin)
        {
            foreach (BaseLayoutItem item in group.Items.Where(i => i.Visibility != Utils.LayoutVisibility.Never))
            {
                Point location = item.Location ?? Point.Empty;
                var at = new Point(origin.X + location.X, origin.Y + location.Y);
                var controlItem = item as LayoutControlItem;
                var tabs = item as TabbedControlGroup;
                var inner = item as LayoutControlGroup;
                if (controlItem != null && controlItem.Control != null)
                {
                    var bounds = new Rectangle(at, item.Size);
                    if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                    {
                        Size text = new Size(controlItem.TextSize.Width, System.Math.Max(controlItem.TextSize.Height, TextRenderer.MeasureText(item.Text, Font).Height));
                        var label = new Label { Text = item.Text, Location = at, Size = text };
                        Controls.Add(label);
                        if (item.TextLocation == DevExpress.Utils.Locations.Top)
                            bounds = new Rectangle(at.X, at.Y + text.Height, bounds.Width, bounds.Height - text.Height);
                        else
                            bounds = new Rectangle(at.X + text.Width + controlItem.TextToControlDistance, at.Y, bounds.Width - text.Width - controlItem.TextToControlDistance, bounds.Height);
                    }
                    controlItem.Control.Bounds = bounds;
                    if (!Controls.Contains(controlItem.Control))
                        Controls.Add(controlItem.Control);
                }
                else if (tabs != null)
                {
                    int x = at.X;
                    for (int i = 0; i < tabs.TabPages.Count; i++)
                    {
                        int index = i;
                        var tab = new Button { Text = tabs.TabPages[i].Text ?? tabs.TabPages[i].Name, Location = new Point(x, at.Y), AutoSize = true, FlatStyle = i == tabs.SelectedTabPageIndex ? FlatStyle.Standard : FlatStyle.Flat };
                        tab.Click += (sender, e) => tabs.SelectedTabPageIndex = index;
                        Controls.Add(tab);
                        x += tab.PreferredSize.Width;
                    }
                    if (tabs.SelectedTabPage != null)
                        PlaceDesigned(tabs.SelectedTabPage, new Point(at.X, at.Y + 26));
                    foreach (LayoutControlItem hidden in tabs.TabPages.Where(p => p != tabs.SelectedTabPage).SelectMany(AllControlItems))
                        if (hidden.Control != null) Controls.Remove(hidden.Control);
                }
                else if (inner != null)
                {
                    PlaceDesigned(inner, at);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
