using Jalbeno.Framework.Tools;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for split shifts: breaks of unfavourable length or time, no break, night work.</summary>
    public class UntimelyBreakSettings
    {
        public UntimelyBreakSettings()
        {
            UntimelyBreaks = new List<UntimelyBreak>();
            NightRange = new TimeRange();
        }

        public int UntimelyBreakDurationMinMinutes { get; set; }

        public int UntimelyBreakDurationMaxMinutes { get; set; }

        public double BonusForUntimelyBreakDuration { get; set; }

        public List<UntimelyBreak> UntimelyBreaks { get; set; }

        public TimeRange NightRange { get; set; }

        public double BonusNightWork { get; set; }

        public double BonusForNoBreak { get; set; }

        [XmlIgnore]
        public TimeSpan NoBreakStartTimeBefore { get; set; }

        [XmlElement("NoBreakStartTimeBefore")]
        public string NoBreakStartTimeBeforeText
        {
            get { return NoBreakStartTimeBefore.ToString(); }
            set { NoBreakStartTimeBefore = TimeSpan.Parse(value); }
        }

        /// <summary>Minutes a shift may last without a break.</summary>
        public int WorkTimeWithoutBreak { get; set; }

        /// <summary>The upper limit of the day's bonus (0: none).</summary>
        public double MaxTotalBonus { get; set; }
    }
}
