namespace Jalbeno.Core
{
    /// <summary>The colours the program uses for kinds of days and states (see IColorService.GetSystemColor).</summary>
    public enum SystemColorType
    {
        Normal,
        Alert,
        AlternateDay,
        Darkgrey,
        Weekend,
        /// <summary>Public holidays.</summary>
        Feiertag,
        Holiday = Feiertag,
        /// <summary>Sundays.</summary>
        SonntagRahmen,
        Sunday = SonntagRahmen,
        /// <summary>Today.</summary>
        HeuteRahmen
    }
}
