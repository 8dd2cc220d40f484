using System;
using System.Drawing;

namespace Jalbeno.Core
{
    /// <summary>The colours of the program.</summary>
    public interface IColorService
    {
        Color GetSystemColor(SystemColorType type);

        /// <summary>The colour of the day: of a holiday, a Sunday or a Saturday; the default for other days.</summary>
        Color GetColorForDate(DateTime date, Color defaultColor);

        /// <summary>The colour of school holidays for a day in them; the default for other days.</summary>
        Color GetSchoolHolidaysColor(DateTime date, Color defaultColor);
    }
}
