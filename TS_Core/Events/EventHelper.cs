using System;

namespace Jalbeno.Core.Events
{
    /// <summary>Announces what the program is doing (a status text); whoever shows the status listens to <see cref="StatusTextChanged"/>.</summary>
    public static class EventHelper
    {
        public static event EventHandler<StatusTextEventArgs> StatusTextChanged;

        public static void PublishNotifyStatusTextChange(string text)
        {
            EventHandler<StatusTextEventArgs> handler = StatusTextChanged;
            if (handler != null)
                handler(null, new StatusTextEventArgs(text));
        }
    }
}
