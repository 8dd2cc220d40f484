using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A point in time Count months in Direction from today, on day DayInMonth of that month.</summary>
    public class MonthPointInTime : IPointInTime
    {
        public TimeUnit Unit
        {
            get { return TimeUnit.Month; }
        }

        public int Count { get; set; }

        public TimeDirection Direction { get; set; }

        public int DayInMonth { get; set; }
    }
}
