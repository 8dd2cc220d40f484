using System.Drawing.Printing;

namespace Jalbeno.Framework
{
    /// <summary>Paper, orientation and margins (in millimetres) of a printout.</summary>
    public class PageSettings
    {
        public PaperKind PaperKind { get; set; }

        public bool LandScape { get; set; }

        public float Top { get; set; }

        public float Bottom { get; set; }

        public float Left { get; set; }

        public float Right { get; set; }
    }
}
