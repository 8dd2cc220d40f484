using Jalbeno.Framework.Tools;
using Jalbeno.Framework.Tools.FeierTage;

namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>For holidays of a kind: the range of the day that counts, and whether it applies only on Sundays (true), only on other days (false) or always (null).</summary>
        public class HolidayTimeSetting
        {
            public ts_FeiertagArt HolidayType { get; set; }

            public bool? SundayExtra { get; set; }

            public TimeRange TimeRange { get; set; }
        }
    }
}
