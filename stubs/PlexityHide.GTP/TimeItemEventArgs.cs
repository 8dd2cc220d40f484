// Stand-in for PlexityHide.GTP (not served): a time item being moved, resized, hovered or drawn.
using System;

namespace PlexityHide.GTP
{
    public class TimeItemEventArgs : EventArgs
    {
        public TimeItemEventArgs(TimeItem timeItem, TimeSpan diff)
        {
            TimeItem = timeItem;
            Diff = diff;
        }

        public TimeItem TimeItem { get; private set; }

        /// <summary>How far the item is moved or its end is resized; a handler may change it.</summary>
        public TimeSpan Diff { get; set; }
    }
}
