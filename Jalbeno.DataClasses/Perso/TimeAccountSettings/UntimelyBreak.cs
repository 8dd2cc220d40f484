using Jalbeno.Framework.Tools;
namespace Jalbeno.DataClasses.Perso
{
    /// <summary>A break rule: a shift starting in the start range whose break misses the end range (or is shorter than the minimum there) earns the bonus.</summary>
    public class UntimelyBreak
    {
        public UntimelyBreak()
        {
            StartWorkingTimeRangeSettings = new TimeRange();
            EndWorkingTimeRangeSettings = new TimeRange();
        }

        public TimeRange StartWorkingTimeRangeSettings { get; set; }

        public TimeRange EndWorkingTimeRangeSettings { get; set; }

        public int BreakDurationMinMinutes { get; set; }

        public double Bonus { get; set; }
    }
}
