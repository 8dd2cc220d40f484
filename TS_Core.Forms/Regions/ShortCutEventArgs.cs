using System.Windows.Forms;

namespace Jalbeno.Core.Forms.Regions
{
    /// <summary>A shortcut key pressed in a view; Handled ends its processing.</summary>
    public class ShortCutEventArgs : KeyEventArgs
    {
        public ShortCutEventArgs(Keys keyData)
            : base(keyData)
        {
        }
    }
}
