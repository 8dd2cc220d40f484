/*
 * Swaps the current cursor for the wait cursor when constructed and puts back the cursor it found
 * on Dispose, so a using block shows it for the work inside.
 */
using System;
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Shows the wait cursor until disposed.</summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor m_previous;

        public WaitCursor()
        {
            // Saved before the swap, so Dispose restores whatever cursor was current at
            // construction.
            m_previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_previous;
        }
    }
}
