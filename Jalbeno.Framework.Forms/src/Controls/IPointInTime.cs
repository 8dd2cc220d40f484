using Jalbeno.Framework.Enums;

namespace Jalbeno.Framework.Forms.Controls
{
    /// <summary>A point in time given as a number of days, weeks or months before or after today.</summary>
    public interface IPointInTime
    {
        TimeUnit Unit { get; }
        int Count { get; set; }
        TimeDirection Direction { get; set; }
    }
}
