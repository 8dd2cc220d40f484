using System;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Where a bonus type of a department is shown (flags).</summary>
    [Flags]
    public enum ShowBonusInOptions
    {
        None = 0,
        Dispo = 1,
        DutyRoster = 2
    }
}
