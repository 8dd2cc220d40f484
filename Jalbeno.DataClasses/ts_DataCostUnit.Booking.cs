using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    public partial class ts_DataCostUnit
    {
        /// <summary>Whether work may be booked on the cost unit today.</summary>
        public bool IsBookableNow
        {
            get { return BookablePeriod.ContainsDate(DateTime.Today); }
        }
    }
}
