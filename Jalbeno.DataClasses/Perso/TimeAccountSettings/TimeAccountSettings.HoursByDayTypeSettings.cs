using System.Collections.Generic;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>Settings of an account that counts the minutes (or the shifts) within ranges of days of a type.</summary>
        public class HoursByDayTypeSettings
        {
            public HoursByDayTypeSettings()
            {
                HoursByDayTypeSettingList = new List<HoursByDayTypeSetting>();
            }

            public List<HoursByDayTypeSetting> HoursByDayTypeSettingList { get; set; }

            /// <summary>Counts the minutes; otherwise 1 per cast.</summary>
            public bool InMinutes { get; set; }
        }
    }
}
