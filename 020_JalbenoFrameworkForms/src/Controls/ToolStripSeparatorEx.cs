using System.Windows.Forms;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A separator of a tool strip.</summary>
    public class ToolStripSeparatorEx : ToolStripSeparator
    {
    }
}
