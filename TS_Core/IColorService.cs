namespace Jalbeno.Core
{
    /// <summary>The colours of the program. Its members come with the parts that call them.</summary>
    public interface IColorService
    {
        /// <summary>
        /// The back colour of a day in calendars: the holiday colour for public holidays (unless
        /// ignoreHolidays), the Sunday colour, the Saturday colour (unless ignoreSaturday), else defaultColor.
        /// </summary>
        /// <summary>The colour of a kind of day or state.</summary>
        System.Drawing.Color GetSystemColor(SystemColorType type);

        /// <summary>The alpha value of half transparent colours drawn over others.</summary>
        int AlphaMediumTransparency { get; }

        /// <summary>The back colour of the activities of the type.</summary>
        System.Drawing.Color GetActivityBackColor(Jalbeno.DataClasses.Dispo.ts_DataAuffTyp activityType);

        /// <summary>Lets the user choose a colour, starting with color; false when the user cancels.</summary>
        bool ShowColorDialog(ref System.Drawing.Color color);

        System.Drawing.Color GetColorForDate(System.DateTime date, System.Drawing.Color defaultColor, bool ignoreSaturday = false, bool ignoreHolidays = false);
    }
}
