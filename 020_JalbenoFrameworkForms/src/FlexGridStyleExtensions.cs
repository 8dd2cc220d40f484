using System.Drawing;
using C1.Win.C1FlexGrid;

namespace Jalbeno.Framework.Forms
{
    /// <summary>Helpers on the grids of the forms.</summary>
    public static class FlexGridStyleExtensions
    {
        /// <summary>The look the program's grids share: light fixed cells, no cell borders, the selection highlighted always.</summary>
        public static void SetJalbenoStyle(this C1FlexGrid grid)
        {
            grid.Styles.Fixed.BackColor = Color.FromArgb(240, 240, 240);
            grid.Styles.Normal.Border.Style = BorderStyleEnum.None;
            grid.HighLight = HighLightEnum.Always;
        }
    }
}
