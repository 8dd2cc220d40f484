using System.Drawing;

using Jalbeno.DataClasses.Perso;
using Jalbeno.Framework;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// Handles style process for duty cells
    /// </summary>
    public interface IDutyRosterStyleManager
    {
        /// <summary>
        /// Gets cell style based on duty type
        /// </summary>
        /// <param name="department">The department to get the style for.</param>
        /// <param name="entry">The entry to get style for</param>
        /// <param name="shift">The shift on this day to get style for.</param>
        /// <returns>Style to be applied</returns>
        string GetShiftStyle(ts_DataDienstplanArten department, IDataDienstplanEintrag entry, ts_Schicht shift);

        /// <summary>
        /// Gets color to display for the duty
        /// </summary>
        /// <param name="entry">Where to look for the right values</param>
        /// <param name="shift">The shift on this day to get displaycolor from.</param>
        /// <returns>Color to display</returns>
        BackAndForeColor GetDisplayColor(IDataDienstplanEintrag entry, ts_Schicht shift);

        /// <summary>
        /// Gets font to use
        /// </summary>
        /// <param name="entry">entry to check font for</param>
        /// <param name="shift">The shift on this day to get fontstyle for.</param>
        /// <returns>FontStyle to use</returns>
        FontStyle GetFontStyle(IDataDienstplanEintrag entry, ts_Schicht shift);
    }
}
