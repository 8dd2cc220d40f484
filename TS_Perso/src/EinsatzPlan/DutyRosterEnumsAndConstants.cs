/*
 * Declares the period units a duty roster view can span, shown through the localized enum
 * converter, and the string keys of the styles used for duty roster cells.
 */
using System.ComponentModel;

namespace Jalbeno.Perso.EinsatzPlan
{
    /// <summary>
    /// The ViewPeriodUnits of the DutyRosterView.
    /// </summary>
    [TypeConverter(typeof(Jalbeno.Perso.Localization.LocalizedEnumConverter))]
    public enum DutyRosterViewPeriodUnit : byte
    {
        /// <summary>
        /// A ViewPeriod in weeks.
        /// </summary>
        Week = 0x40,

        /// <summary>
        /// A ViewPeriod in months.
        /// </summary>
        Month = 0x80,
    }

    /// <summary>
    /// CELL_STYLE_STD to CELL_STYLE_RED carry their own names as values, while the others map to
    /// names ending in Style, so a style key must be taken from the constant and never built from
    /// its name.
    /// </summary>
    public static class DutyRosterCellStyles
    {
        public const string CELL_STYLE_STD = "CELL_STYLE_STD";
        public const string CELL_STYLE_GREEN = "CELL_STYLE_GREEN";
        public const string CELL_STYLE_YELLOW = "CELL_STYLE_YELLOW";
        public const string CELL_STYLE_RED = "CELL_STYLE_RED";
        public const string CELL_STYLE_MONDAY = "MondayStyle";
        public const string CELL_STYLE_SUNDAY = "SundayStyle";
        public const string CELL_STYLE_HOLIDAY = "HolidayStyle";
        public const string CELL_STYLE_DODAY = "TodayStyle";
        public const string CELL_STYLE_HOLIDAY_MON = "HolidayMondayStyle";
        public const string CELL_STYLE_ACTIVE = "ActiveWeekStyle";
        public const string CELL_STYLE_EARLY = "EarlyStyle";
        public const string CELL_STYLE_MIDDLE = "MiddleStyle";
        public const string CELL_STYLE_LATE = "LateStyle";
        public const string CELL_STYLE_NIGHT = "NightStyle";
    }
}
