using System;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>The areas of a department's duty roster view that are shown.</summary>
    [Flags]
    public enum VisibleAreas
    {
        None = 0,
        Roster = 1,
        Total = 2,
        Spielplanung = 4,
        Bedarfsplanung = 8,
        DaysNotes = 16,
        ShowDayNotes = DaysNotes
    }
}
