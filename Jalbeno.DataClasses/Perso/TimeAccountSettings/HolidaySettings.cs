using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the account for work on holidays.</summary>
    public class HolidaySettings
    {
        public HolidaySettings()
        {
            HolidayTimesettings = new List<TimeAccountSettings.HolidayTimeSetting>();
        }

        public List<TimeAccountSettings.HolidayTimeSetting> HolidayTimesettings { get; set; }

        /// <summary>Work after midnight before a holiday counts for the holiday.</summary>
        public bool HolidayStartsOnMidnight { get; set; }

        /// <summary>Work after midnight following a holiday does not count.</summary>
        public bool HolidayEndsOnMidnight { get; set; }

        /// <summary>Counts only holidays that are paid out (holiday share 100 %), or only the others.</summary>
        public bool PaidOut { get; set; }
    }
}
