using System;
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core
{
    /// <summary>The IColorService registered by the program start: fixed colours; holidays and school holidays from the basic data.</summary>
    public class ColorService : IColorService
    {
        private static readonly Dictionary<SystemColorType, Color> s_colors = new Dictionary<SystemColorType, Color>
        {
            { SystemColorType.Normal, Color.White },
            { SystemColorType.AlternateDay, Color.FromArgb(240, 240, 240) },
            { SystemColorType.Weekend, Color.FromArgb(230, 240, 255) },
            { SystemColorType.Sunday, Color.FromArgb(255, 225, 225) },
            { SystemColorType.Feiertag, Color.FromArgb(255, 210, 170) },
            { SystemColorType.SchoolHoliday, Color.FromArgb(225, 255, 215) },
            { SystemColorType.Alert, Color.Red },
            { SystemColorType.Darkgrey, Color.DarkGray },
            { SystemColorType.HeuteRahmen, Color.Orange },
            { SystemColorType.SonntagRahmen, Color.IndianRed }
        };

        public Color GetSystemColor(SystemColorType type)
        {
            return s_colors[type];
        }

        public Color GetColorForDate(DateTime date, Color defaultColor)
        {
            if (ts_evt.BasicCache.Holidays.ContainsKey(date.Date))
                return GetSystemColor(SystemColorType.Feiertag);
            if (date.DayOfWeek == DayOfWeek.Sunday)
                return GetSystemColor(SystemColorType.Sunday);
            if (date.DayOfWeek == DayOfWeek.Saturday)
                return GetSystemColor(SystemColorType.Weekend);
            return defaultColor;
        }

        public Color GetSchoolHolidaysColor(DateTime date, Color defaultColor)
        {
            return ts_evt.BasicCache.GetSchoolHoliday(date) != null ? GetSystemColor(SystemColorType.SchoolHoliday) : defaultColor;
        }
    }
}
