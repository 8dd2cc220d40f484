using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>How a department's duty roster is laid out: the notes of the shifts apart, where the daily notes show, the activity types of the qualification plan.</summary>
    public class DutyRosterLayoutSettings
    {
        public bool SeperateShiftNotes { get; set; }

        /// <summary>The categories of day notes the roster shows, in their order (all, by their own order, while empty).</summary>
        public List<DailyNoteCategorySetting> DailyNoteDisplaySetting { get; set; } = new List<DailyNoteCategorySetting>();

        /// <summary>The activity types the qualification plan shows (node names of the activity type tree: type numbers, or "c" and a category's number); null until chosen.</summary>
        public string[] QualificationActivityCategories { get; set; }
    }
}
