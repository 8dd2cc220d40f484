using System.Diagnostics;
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

        /// <summary>Opens the document with the program the system has for it; false when there is none.</summary>
        public static bool ShowDocument(string fileName)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                return true;
            }
            catch (System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
    }
}
