using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>A range of the day on days of a type; for casts only of the activity types given (none: any).</summary>
        public class HoursByDayTypeSetting
        {
            public enum DayTypes
            {
                Montag,
                Dienstag,
                Mittwoch,
                Donnerstag,
                Freitag,
                Samstag,
                Sonntag,
                /// <summary>Monday to Friday.</summary>
                Werktag,
                Feiertag
            }

            public DayTypes DayType { get; set; }

            [XmlIgnore]
            public TimeSpan Start { get; set; }

            [XmlIgnore]
            public TimeSpan End { get; set; }

            [XmlElement("Start")]
            public string StartText
            {
                get { return Start.ToString(); }
                set { Start = TimeSpan.Parse(value); }
            }

            [XmlElement("End")]
            public string EndText
            {
                get { return End.ToString(); }
                set { End = TimeSpan.Parse(value); }
            }

            public List<int> ActivityTypeIds { get; set; }

            [XmlIgnore]
            public IList<ts_DataAuffTyp> ActivityTypes
            {
                get { return AccountIdList.ActivityTypes(ActivityTypeIds); }
            }
        }
    }
}
