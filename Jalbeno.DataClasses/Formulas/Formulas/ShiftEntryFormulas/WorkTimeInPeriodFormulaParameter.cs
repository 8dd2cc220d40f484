using System;
using System.Xml.Serialization;

namespace Jalbeno.DataClasses.Formulas.Formulas.ShiftEntryFormulas
{
    /// <summary>A daily time window (From to To, over midnight when To is not after From).</summary>
    public class WorkTimeInPeriodFormulaParameter
    {
        [XmlIgnore]
        public TimeSpan From { get; set; }

        [XmlIgnore]
        public TimeSpan To { get; set; }

        /// <summary>From as minutes after midnight, for the XML.</summary>
        public int FromMinutes
        {
            get { return (int)From.TotalMinutes; }
            set { From = TimeSpan.FromMinutes(value); }
        }

        /// <summary>To as minutes after midnight, for the XML.</summary>
        public int ToMinutes
        {
            get { return (int)To.TotalMinutes; }
            set { To = TimeSpan.FromMinutes(value); }
        }
    }
}
