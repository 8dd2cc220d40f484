using System;

namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Day-related values of the disposition.</summary>
    public static class DispoTools
    {
        /// <summary>
        /// How far after midnight a day of the disposition reaches: activities and shifts ending before
        /// this time on the next day still belong to the day (6 hours).
        /// </summary>
        public static readonly TimeSpan DayStartOffset = TimeSpan.FromHours(6);

        /// <summary>Whether absences entered in a cast plan take the times of the activities (global setting Dispo/AbsenceValuesByActivities); else half days.</summary>
        public static bool AbsenceValuesByActivities
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Dispo", "AbsenceValuesByActivities", false); }
        }

        /// <summary>The first position (BesSort) of a role's basic cast (global setting Dispo/FirstStudyCastRank, 1 when not set).</summary>
        public static int FirstStudyCastRank
        {
            get { return ts_DataSetting_C.GetGlobalSetting("Dispo", "FirstStudyCastRank", 1); }
        }
    }
}
