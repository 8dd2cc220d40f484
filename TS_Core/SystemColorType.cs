namespace Jalbeno.Core
{
    /// <summary>The colours of the program's calendars and lists, for kinds of days and states (IColorService.GetSystemColor).</summary>
    public enum SystemColorType
    {
        Normal = 0,
        AlternateDay,
        Weekend,
        Sunday,
        /// <summary>Public holidays.</summary>
        Feiertag,
        Holiday = Feiertag,
        SchoolHoliday,
        Alert,
        Darkgrey,
        /// <summary>Today.</summary>
        HeuteRahmen,
        /// <summary>Sundays in the duty roster.</summary>
        SonntagRahmen
    }
}
