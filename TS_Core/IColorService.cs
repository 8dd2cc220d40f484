namespace Jalbeno.Core
{
    /// <summary>The colours of the program. Its members come with the parts that call them.</summary>
    public interface IColorService
    {
        /// <summary>
        /// The back colour of a day in calendars: the holiday colour for public holidays (unless
        /// ignoreHolidays), the Sunday colour, the Saturday colour (unless ignoreSaturday), else defaultColor.
        /// </summary>
        System.Drawing.Color GetColorForDate(System.DateTime date, System.Drawing.Color defaultColor, bool ignoreSaturday = false, bool ignoreHolidays = false);
    }
}
