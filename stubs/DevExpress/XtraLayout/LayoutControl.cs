// Stand-in for DevExpress.XtraLayout.LayoutControl (DevExpress): lays its items out in one column,
// each a caption label (with an info icon whose tool tip is the item's) left of its control, which
// fills the width; drawn with Windows Forms, without customization or skins.
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Control
    {
        private readonly ToolTip m_toolTip = new ToolTip();
        private int m_updating;

        public LayoutControl()
        {
            OptionsView = new OptionsView();
            Root = new LayoutControlGroup(this);
        }

        public OptionsView OptionsView { get; private set; }

        public LayoutControlGroup Root { get; private set; }

        public void BeginUpdate()
        {
            m_updating++;
        }

        public void EndUpdate()
        {
            if (--m_updating == 0)
                PerformItemLayout();
        }

        /// <summary>The item of the control; null when no item holds it.</summary>
        public LayoutControlItem GetItemByControl(Control control)
        {
            return Root.Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control == control);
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
                if (!Root.Items.OfType<LayoutControlItem>().Any(i => i.Control == child))
                    Controls.Remove(child);
            }
            int top = 0;
            foreach (LayoutControlItem item in Root.Items.OfType<LayoutControlItem>())
            {
                int textWidth = item.TextSize.Width;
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

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
