using System.Drawing;
using Jalbeno.Framework;

namespace Jalbeno.Core.Forms.Grid
{
    /// <summary>The font style and colours of a grid cell.</summary>
    public struct FontStyleAndColor
    {
        public FontStyle? FontStyle { get; set; }

        public BackAndForeColor Colors { get; set; }
    }
}
