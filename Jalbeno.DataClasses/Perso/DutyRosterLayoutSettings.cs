using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How a department's duty roster is laid out: the notes of the shifts apart, where the daily notes show, the activity types of the qualification plan.</summary>
    public class DutyRosterLayoutSettings
    {
        public bool SeperateShiftNotes { get; set; }

        /// <summary>Where the daily notes show: 0 none, 1 above the roster, 2 below it.</summary>
        public int DailyNoteDisplaySetting { get; set; }

        /// <summary>The activity types the qualification plan shows (node names of the activity type tree: type numbers, or "c" and a category's number); null until chosen.</summary>
        public string[] QualificationActivityCategories { get; set; }
    }
}
