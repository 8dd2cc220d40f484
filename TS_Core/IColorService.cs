using System;
using System.Drawing;

namespace Jalbeno.Core
{
    /// <summary>The colours of the program.</summary>
    public interface IColorService
    {
        /// <summary>The colour of a kind of day or state.</summary>
        Color GetSystemColor(SystemColorType type);

        /// <summary>
        /// The back colour of a day in calendars: the holiday colour for public holidays (unless
        /// ignoreHolidays), the Sunday colour, the Saturday colour (unless ignoreSaturday), else defaultColor.
        /// </summary>
        Color GetColorForDate(DateTime date, Color defaultColor, bool ignoreSaturday = false, bool ignoreHolidays = false);

        /// <summary>The colour of school holidays for a day in them; the default for other days.</summary>
        Color GetSchoolHolidaysColor(DateTime date, Color defaultColor);

        /// <summary>The alpha value of half transparent colours drawn over others.</summary>
        int AlphaMediumTransparency { get; }

        /// <summary>The back colour of the activities of the type.</summary>
        Color GetActivityBackColor(Jalbeno.DataClasses.Dispo.ts_DataAuffTyp activityType);

        /// <summary>The colours activities of the type are shown in (empty ones where the type has none).</summary>
        Jalbeno.Framework.BackAndForeColor GetActivityColors(Jalbeno.DataClasses.Dispo.ts_DataAuffTyp activityType);

        /// <summary>Lets the user choose a colour, starting with color; false when the user cancels.</summary>
        bool ShowColorDialog(ref Color color);
    }
}
