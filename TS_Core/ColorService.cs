namespace Jalbeno.Core
{
    /// <summary>The IColorService registered by the program start.</summary>
    public class ColorService : IColorService
    {
        public static readonly System.Drawing.Color HolidayColor = System.Drawing.Color.FromArgb(255, 204, 204);
        public static readonly System.Drawing.Color SundayColor = System.Drawing.Color.FromArgb(255, 221, 221);
        public static readonly System.Drawing.Color SaturdayColor = System.Drawing.Color.FromArgb(238, 238, 238);

        public System.Drawing.Color GetColorForDate(System.DateTime date, System.Drawing.Color defaultColor, bool ignoreSaturday = false, bool ignoreHolidays = false)
        {
            if (!ignoreHolidays && Jalbeno.DataClasses.Global.ts_evt.BasicCache.IsHoliday(date.Date))
                return HolidayColor;
            if (date.DayOfWeek == System.DayOfWeek.Sunday)
                return SundayColor;
            if (!ignoreSaturday && date.DayOfWeek == System.DayOfWeek.Saturday)
                return SaturdayColor;
            return defaultColor;
        }
    }
}
