using System.Windows.Forms;

namespace Jalbeno.Chor.Forms
{
    /// <summary>A menu item of the activity context menu: ordered by group and sort id, shown with an activity only when asked.</summary>
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        public ToolStripMenuItemEx(string text) : base(text)
        {
        }

        public int GroupId { get; set; }

        public int SortId { get; set; }

        public bool ShowOnlyWithActivity { get; set; }
    }
}
