using System.Drawing;

namespace System.Windows.Forms
{
    /// <summary>
    /// A caption label that continues as an etched line from the end of its text to its right edge,
    /// to divide a form into sections.
    /// </summary>
    public class LabelWithDivider : Label
    {
        public LabelWithDivider()
        {
            AutoSize = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int textWidth = string.IsNullOrEmpty(Text) ? 0 : TextRenderer.MeasureText(e.Graphics, Text, Font).Width;
            int left = Padding.Left + textWidth + 4;
            int y = ClientSize.Height / 2;
            if (left < ClientSize.Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, left, y, ClientSize.Width - 1, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, left, y + 1, ClientSize.Width - 1, y + 1);
            }
        }
    }
}
