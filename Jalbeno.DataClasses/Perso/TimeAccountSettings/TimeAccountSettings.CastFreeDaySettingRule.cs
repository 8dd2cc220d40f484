using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>A day without casts of the activity types (and not of an excluded day type) counts DayCountValue free days.</summary>
        public class CastFreeDaySettingRule
        {
            public CastFreeDaySettingRule()
            {
                ExcludeDayTypes = new List<HoursByDayTypeSetting.DayTypes>();
                DayCountValue = 1;
            }

            public List<HoursByDayTypeSetting.DayTypes> ExcludeDayTypes { get; set; }

            public List<int> ActivityTypeIds { get; set; }

            [XmlIgnore]
            public IList<ts_DataAuffTyp> ActivityTypes
            {
                get { return AccountIdList.ActivityTypes(ActivityTypeIds); }
            }

            public double DayCountValue { get; set; }
        }
    }
}
