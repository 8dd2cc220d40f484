using System;
using System.Drawing;
using Jalbeno.Framework.Aspose.Properties;

namespace Jalbeno.Framework.Aspose.Excel.TsDocumentRenderer
{
    partial class RendererFactory
    {
        /// <summary>
        /// Puts a color that the workbook's palette lacks into the palette, filling it from the
        /// last entry downwards; empty and transparent colors need no entry. When no entry is left,
        /// the export stops with an error.
        /// </summary>
        private static void CheckAndAddColor(Color color)
        {
            if (color.IsEmpty || color.A == 0 || m_wBook.IsColorInPalette(color))
                return;
            if (m_colorIndex < 0)
                throw new ApplicationException(Resources.RendererFactory_CheckAndAddColor_ToMuchColorsError);
            m_wBook.ChangePalette(color, m_colorIndex);
            m_colorIndex--;
        }
    }
}
