using System.ComponentModel;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms.Regions
{
    /// <summary>The base of the views opened in the main window: a caption, and closing that the view may veto (ViewClosing).</summary>
    public class ViewBase : UserControl
    {
        /// <summary>Raised when the view closes; Cancel keeps it open unless the close is forced.</summary>
        public event CancelEventHandler ViewClosing;

        public string Caption { get; set; }

        /// <summary>Closes the view (taken out of the window and disposed); false when ViewClosing vetoed an unforced close.</summary>
        public bool Close(bool force)
        {
            CancelEventArgs args = new CancelEventArgs();
            if (ViewClosing != null)
            {
                ViewClosing(this, args);
            }
            if (args.Cancel && !force)
            {
                return false;
            }
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            Dispose();
            return true;
        }
    }
}
