using System;

namespace Jalbeno.Core.Forms
{
    /// <summary>Whether the OK (or another) button of a dialog, such as a task dialog, may be used now.</summary>
    public class OkChangeEventArgs : EventArgs
    {
        public OkChangeEventArgs(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
