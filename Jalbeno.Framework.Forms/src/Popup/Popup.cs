using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Popup
{
    /// <summary>A drop-down showing a control, at its size, where it is shown (it closes when the user clicks elsewhere).</summary>
    public class Popup : ToolStripDropDown
    {
        public Popup(Control content)
        {
            Content = content;
            Padding = Padding.Empty;
            AutoClose = true;
            Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size });
        }

        /// <summary>The control shown.</summary>
        public Control Content { get; private set; }
    }
}
