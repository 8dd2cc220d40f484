// Stand-in for PlexityHide.GTP (not served): a grid cell about to be edited.
using System;

namespace PlexityHide.GTP
{
    public class BeforeEditEventArgs : EventArgs
    {
        public BeforeEditEventArgs(Cell cell)
        {
            Cell = cell;
        }

        public Cell Cell { get; private set; }
    }
}
