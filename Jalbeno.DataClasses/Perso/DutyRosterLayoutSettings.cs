using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How a department's duty roster is laid out: the notes of the shifts apart, where the daily notes show, the activity types of the qualification plan.</summary>
    public class DutyRosterLayoutSettings
    {
        public DutyRosterLayoutSettings()
        {
            QualificationActivityCategories = new List<int>();
        }

        public bool SeperateShiftNotes { get; set; }

        /// <summary>Where the daily notes show: 0 none, 1 above the roster, 2 below it.</summary>
        public int DailyNoteDisplaySetting { get; set; }

        /// <summary>The activity types (their numbers) the qualification plan shows.</summary>
        public List<int> QualificationActivityCategories { get; set; }
    }
}
