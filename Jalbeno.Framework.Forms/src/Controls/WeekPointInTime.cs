using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A point in time Count weeks in Direction from today.</summary>
    public class WeekPointInTime : IPointInTime
    {
        public TimeUnit Unit
        {
            get { return TimeUnit.Week; }
        }

        public int Count { get; set; }

        public TimeDirection Direction { get; set; }
    }
}
