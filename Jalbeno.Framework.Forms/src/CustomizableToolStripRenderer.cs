/*
 * Draws tool strips like the professional renderer, with flags to skip the background and the
 * border; all three options, rounded edges included, start switched on.
 */
using System.Windows.Forms;

namespace Jalbeno.Framework.Forms
{
    /// <summary>A tool strip renderer that can leave out the rounded edges, the background and the border.</summary>
    public class CustomizableToolStripRenderer : ToolStripProfessionalRenderer
    {
        public CustomizableToolStripRenderer()
        {
            RoundedEdges = true;
            ShowBackground = true;
            ShowBorder = true;
        }

        public bool ShowBackground { get; set; }

        public bool ShowBorder { get; set; }

        /// <summary>
        /// Each override runs the base painting only while its flag is set.
        /// </summary>
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (ShowBackground)
                base.OnRenderToolStripBackground(e);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (ShowBorder)
                base.OnRenderToolStripBorder(e);
        }
    }
}
