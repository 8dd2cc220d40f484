namespace Jalbeno.Core
{
    /// <summary>The IColorService registered by the program start.</summary>
    public class ColorService : IColorService
    {
        public static readonly System.Drawing.Color HolidayColor = System.Drawing.Color.FromArgb(255, 204, 204);
        public static readonly System.Drawing.Color SundayColor = System.Drawing.Color.FromArgb(255, 221, 221);
        public static readonly System.Drawing.Color SaturdayColor = System.Drawing.Color.FromArgb(238, 238, 238);

        public System.Drawing.Color GetSystemColor(SystemColorType type)
        {
            switch (type)
            {
                case SystemColorType.Alert: return System.Drawing.Color.FromArgb(255, 120, 120);
                case SystemColorType.AlternateDay: return System.Drawing.Color.FromArgb(245, 245, 250);
                case SystemColorType.Darkgrey: return System.Drawing.Color.DarkGray;
                case SystemColorType.Weekend: return SaturdayColor;
                case SystemColorType.Feiertag: return HolidayColor;
                case SystemColorType.SonntagRahmen: return SundayColor;
                case SystemColorType.HeuteRahmen: return System.Drawing.Color.FromArgb(255, 240, 160);
                default: return System.Drawing.SystemColors.Window;
            }
        }

        public int AlphaMediumTransparency
        {
            get { return 128; }
        }

        /// <summary>The type's back colour; light blue for a type without one.</summary>
        public System.Drawing.Color GetActivityBackColor(Jalbeno.DataClasses.Dispo.ts_DataAuffTyp activityType)
        {
            System.Drawing.Color color = activityType == null ? System.Drawing.Color.Empty : activityType.Colors.BackColor;
            return color.IsEmpty ? System.Drawing.Color.LightSkyBlue : color;
        }

        public bool ShowColorDialog(ref System.Drawing.Color color)
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { Color = color, FullOpen = true })
            {
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return false;
                color = dialog.Color;
                return true;
            }
        }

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
