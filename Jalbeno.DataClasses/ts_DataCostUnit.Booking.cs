using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    public partial class ts_DataCostUnit
    {
        /// <summary>The days work may be booked on the cost unit (open where BookableFrom or BookableTo is not set).</summary>
        public Zeitraum BookablePeriod
        {
            get { return new Zeitraum(BookableFrom ?? DateTime.MinValue, BookableTo ?? DateTime.MaxValue); }
        }

        /// <summary>Whether work may be booked on the cost unit today.</summary>
        public bool IsBookableNow
        {
            get { return BookablePeriod.ContainsDate(DateTime.Today); }
        }
    }
}
