using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A point in time Count days in Direction from today.</summary>
    public class DayPointInTime : IPointInTime
    {
        public TimeUnit Unit
        {
            get { return TimeUnit.Day; }
        }

        public int Count { get; set; }

        public TimeDirection Direction { get; set; }
    }
}
