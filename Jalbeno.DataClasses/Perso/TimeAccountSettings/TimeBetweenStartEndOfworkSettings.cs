using System;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for a long span from the first start to the last end of work of a day.</summary>
    public class TimeBetweenStartEndOfworkSettings
    {
        [XmlIgnore]
        public TimeSpan TimeBetweenStartEndOfwork { get; set; }

        /// <summary>The span in minutes, as stored in XML.</summary>
        [XmlElement("TimeBetweenStartEndOfwork")]
        public double TimeBetweenStartEndOfworkMinutes
        {
            get { return TimeBetweenStartEndOfwork.TotalMinutes; }
            set { TimeBetweenStartEndOfwork = TimeSpan.FromMinutes(value); }
        }

        /// <summary>The bonus is the minutes beyond the span; otherwise 1 per day.</summary>
        public bool InTime { get; set; }
    }
}
