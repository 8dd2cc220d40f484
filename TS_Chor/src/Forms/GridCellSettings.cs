/*
 * Value type that pairs a grid cell's formatted text runs with its style, as returned by
 * CastTextFunction.
 */
using System.Collections.Generic;
using Jalbeno.Framework;
using Jalbeno.Framework.Forms;
using Jalbeno.Framework.Forms.GridManager;

namespace Jalbeno.Chor.Forms
{
    public struct GridCellSettings
    {
        public IList<FormattedText> Text { get; set; }
        public GridCellStyle CellStyle { get; set; }
    }
}
