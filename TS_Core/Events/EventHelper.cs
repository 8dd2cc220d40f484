using System;

namespace Jalbeno.Core.Events
{
    /// <summary>Announces events of the program to whoever shows them (the status text for the main window's status bar).</summary>
    public static class EventHelper
    {
        /// <summary>Raised with the new status text.</summary>
        public static event EventHandler<StatusTextEventArgs> NotifyStatusTextChange;

        public static void PublishNotifyStatusTextChange(string text)
        {
            EventHandler<StatusTextEventArgs> handler = NotifyStatusTextChange;
            if (handler != null)
            {
                handler(null, new StatusTextEventArgs(text));
            }
        }
    }
}
