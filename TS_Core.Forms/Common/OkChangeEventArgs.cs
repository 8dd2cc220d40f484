using System;

namespace Jalbeno.Core.Forms
{
    /// <summary>Whether the OK (or cancel) button of a task dialog can be used now.</summary>
    public class OkChangeEventArgs : EventArgs
    {
        public OkChangeEventArgs(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; private set; }
    }
}
