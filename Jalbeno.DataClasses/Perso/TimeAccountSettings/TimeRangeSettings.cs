using Jalbeno.Framework.Tools;
namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of a time account that counts the minutes inside a range of the day.</summary>
    public class TimeRangeSettings : TimeRange
    {
    }
}
