namespace Jalbeno.Core
{
    /// <summary>The colours of the program's calendars and lists (IColorService.GetSystemColor).</summary>
    public enum SystemColorType
    {
        Normal = 0,
        AlternateDay,
        Weekend,
        Sunday,
        Feiertag,
        Holiday = Feiertag,
        SchoolHoliday,
        Alert,
        Darkgrey,
        HeuteRahmen,
        SonntagRahmen
    }
}
