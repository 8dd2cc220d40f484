using System.Drawing;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>A button with an arrow at its right that opens its menu (SplitMenuStrip); a click elsewhere is the button's click.</summary>
    public class SplitButton : Button
    {
        private const int ArrowWidth = 16;

        /// <summary>Whether a click anywhere on the button opens the menu.</summary>
        public bool AlwaysShowMenu { get; set; }

        public ContextMenuStrip SplitMenuStrip { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (SplitMenuStrip != null && e.Button == MouseButtons.Left && (AlwaysShowMenu || e.X >= Width - ArrowWidth))
            {
                SplitMenuStrip.Show(this, new Point(0, Height));
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnClick(System.EventArgs e)
        {
            Point mouse = PointToClient(MousePosition);
            if (SplitMenuStrip != null && (AlwaysShowMenu || (mouse.X >= Width - ArrowWidth && ClientRectangle.Contains(mouse))))
                return;
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (SplitMenuStrip == null)
                return;
            int x = Width - ArrowWidth / 2 - 4, y = Height / 2 - 1;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }
}
