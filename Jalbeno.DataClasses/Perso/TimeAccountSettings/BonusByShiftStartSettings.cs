/*
 * Holds a start and end time of day for a bonus range. XmlSerializer doesn't write TimeSpan values
 * readably, so the TimeSpans are ignored and string properties carry them under the same element
 * names.
 */
using System;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for shifts that start within a range of the day.</summary>
    public class BonusByShiftStartSettings
    {
        [XmlIgnore]
        public TimeSpan BonusRangeStart { get; set; }

        [XmlIgnore]
        public TimeSpan BonusRangeEnd { get; set; }

        [XmlElement("BonusRangeStart")]
        public string BonusRangeStartText
        {
            get { return BonusRangeStart.ToString(); }
            // Parses the text that ToString produced; for example 22:30 is written as "22:30:00".
            // Invalid text throws a FormatException during deserialization.
            set { BonusRangeStart = TimeSpan.Parse(value); }
        }

        [XmlElement("BonusRangeEnd")]
        public string BonusRangeEndText
        {
            get { return BonusRangeEnd.ToString(); }
            set { BonusRangeEnd = TimeSpan.Parse(value); }
        }
    }
}
