// Stand-in for PlexityHide.GTP (not served): the graphics of a paint of the time item area.
using System;
using System.Drawing;

namespace PlexityHide.GTP
{
    public class OffscreenDrawArgs : EventArgs
    {
        public OffscreenDrawArgs(Graphics g)
        {
            G = g;
        }

        public Graphics G { get; private set; }
    }
}
