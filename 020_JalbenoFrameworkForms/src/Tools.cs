using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Helpers the program's forms share.</summary>
    public static class Tools
    {
        /// <summary>
        /// Gives a grid the program's common look: the last column fills the grid's width, the cursor cell
        /// has no focus frame, light fixed cells, no cell borders, the selection highlighted always.
        /// </summary>
        public static void SetJalbenoStyle(this C1FlexGrid grid)
        {
            grid.ExtendLastCol = true;
            grid.FocusRect = FocusRectEnum.None;
            grid.Styles.Fixed.BackColor = Color.FromArgb(240, 240, 240);
            grid.Styles.Normal.Border.Style = BorderStyleEnum.None;
            grid.HighLight = HighLightEnum.Always;
        }
    }
}
