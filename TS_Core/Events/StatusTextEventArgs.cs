/*
 * Carries a status text for an event; the text is fixed once the arguments are created.
 */
using System;

namespace Jalbeno.Core.Events
{
    /// <summary>A status text to show.</summary>
    public class StatusTextEventArgs : EventArgs
    {
        public StatusTextEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }
}
