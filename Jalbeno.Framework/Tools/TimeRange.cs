using System;
using System.Xml.Serialization;

namespace Jalbeno.Framework.Tools
{
    /// <summary>A range of the times of a day; End may lie on the next day (e.g. 1.06:00 for 6 o'clock next morning).</summary>
    public class TimeRange
    {
        [XmlIgnore]
        public TimeSpan Start { get; set; }

        [XmlIgnore]
        public TimeSpan End { get; set; }

        /// <summary>Start as stored in XML (e.g. "22:00:00").</summary>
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
    }
}
