/*
 * Answers the program's colour questions from a fixed table of system colours. It also picks a day
 * colour from holidays and weekdays, gives school-holiday and activity-type colours, and opens a
 * colour picker.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Core
{
    /// <summary>The IColorService registered by the program start: fixed colours; holidays and school holidays from the basic data.</summary>
    public class ColorService : IColorService
    {
        public static readonly Color HolidayColor = Color.FromArgb(255, 204, 204);
        public static readonly Color SundayColor = Color.FromArgb(255, 221, 221);
        public static readonly Color SaturdayColor = Color.FromArgb(238, 238, 238);

        /// <summary>
        /// Weekend and SonntagRahmen reuse the Saturday and Sunday fields, so changing those fields
        /// changes both entries.
        /// </summary>
        private static readonly Dictionary<SystemColorType, Color> s_colors = new Dictionary<SystemColorType, Color>
        {
            { SystemColorType.Normal, Color.White },
            { SystemColorType.AlternateDay, Color.FromArgb(240, 240, 240) },
            { SystemColorType.Weekend, SaturdayColor },
            { SystemColorType.Sunday, SundayColor },
            { SystemColorType.Feiertag, HolidayColor },
            { SystemColorType.SchoolHoliday, Color.FromArgb(225, 255, 215) },
            { SystemColorType.Alert, Color.Red },
            { SystemColorType.Darkgrey, Color.DarkGray },
            { SystemColorType.HeuteRahmen, Color.FromArgb(255, 240, 160) },
            { SystemColorType.SonntagRahmen, SundayColor }
        };

        public Color GetSystemColor(SystemColorType type)
        {
            // A type missing from the table throws KeyNotFoundException.
            return s_colors[type];
        }

        /// <summary>
        /// The checks run holiday, then Sunday, then Saturday. A Saturday holiday gives
        /// HolidayColor, or SaturdayColor when ignoreHolidays is set; Sunday cannot be ignored.
        /// </summary>
        public Color GetColorForDate(DateTime date, Color defaultColor, bool ignoreSaturday = false, bool ignoreHolidays = false)
        {
            if (!ignoreHolidays && ts_evt.BasicCache.IsHoliday(date.Date))
                return HolidayColor;
            if (date.DayOfWeek == DayOfWeek.Sunday)
                return SundayColor;
            if (!ignoreSaturday && date.DayOfWeek == DayOfWeek.Saturday)
                return SaturdayColor;
            return defaultColor;
        }

        public Color GetSchoolHolidaysColor(DateTime date, Color defaultColor)
        {
            // Any school holiday found for the date gives the same single school-holiday colour.
            return ts_evt.BasicCache.GetSchoolHoliday(date) != null ? GetSystemColor(SystemColorType.SchoolHoliday) : defaultColor;
        }

        public int AlphaMediumTransparency
        {
            // An alpha of 128 out of 255, about half opaque.
            get { return 128; }
        }

        /// <summary>The type's back colour; light blue for a type without one.</summary>
        public Color GetActivityBackColor(Jalbeno.DataClasses.Dispo.ts_DataAuffTyp activityType)
        {
            Color color = activityType == null ? Color.Empty : activityType.Colors.BackColor;
            return color.IsEmpty ? Color.LightSkyBlue : color;
        }

        public Jalbeno.Framework.BackAndForeColor GetActivityColors(Jalbeno.DataClasses.Dispo.ts_DataAuffTyp activityType)
        {
            // A null type gives a default BackAndForeColor instead of null.
            return activityType == null ? new Jalbeno.Framework.BackAndForeColor() : activityType.Colors;
        }

        /// <summary>
        /// The colour changes only when the dialog returns OK, and the return value says whether it
        /// did.
        /// </summary>
        public bool ShowColorDialog(ref Color color)
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { Color = color, FullOpen = true })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                color = dialog.Color;
                return true;
            }
        }
    }
}
