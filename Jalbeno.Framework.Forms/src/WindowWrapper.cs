/*
 * Wraps a raw window handle, set once at construction, in an IWin32Window for APIs that take one.
 */
using System;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    public class WindowWrapper : IWin32Window
    {
        #region IWin32Window Members

        public WindowWrapper(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; private set; }

        #endregion IWin32Window Members
    }

}
