using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Extensions
{
    /// <summary>Helpers on menu items.</summary>
    public static class ToolStripMenuItemExtensions
    {
        /// <summary>A new item looking like the item (text, image, tip, name, state) whose click clicks the item, so one command can sit in two menus.</summary>
        public static ToolStripMenuItem Clone(this ToolStripMenuItem item)
        {
            var clone = new ToolStripMenuItem(item.Text, item.Image)
            {
                Name = item.Name + "Clone",
                ToolTipText = item.ToolTipText,
                Tag = item.Tag,
                Enabled = item.Enabled,
                Visible = item.Available,
                Checked = item.Checked,
                ShortcutKeys = Keys.None,
                DisplayStyle = item.DisplayStyle
            };
            clone.Click += (sender, e) => item.PerformClick();
            item.EnabledChanged += (sender, e) => clone.Enabled = item.Enabled;
            item.CheckedChanged += (sender, e) => clone.Checked = item.Checked;
            return clone;
        }
    }
}
