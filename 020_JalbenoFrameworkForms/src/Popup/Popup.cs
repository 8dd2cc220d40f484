using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Popup
{
    /// <summary>A drop-down that shows a control (at a point; it closes when the user clicks elsewhere).</summary>
    public class Popup : ToolStripDropDown
    {
        public Popup(Control content)
        {
            Padding = Padding.Empty;
            Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size });
        }
    }
}
