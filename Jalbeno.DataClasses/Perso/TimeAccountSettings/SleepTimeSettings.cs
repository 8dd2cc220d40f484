namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the bonus for a shortened rest period.</summary>
    public class SleepTimeSettings
    {
        /// <summary>Free days between two working days that still count as one rest period.</summary>
        public int FreeDays { get; set; }

        /// <summary>The bonus is the shortfall in minutes (rounded as Round says); otherwise 1 per shortened rest.</summary>
        public bool InTime { get; set; }

        public Round Round { get; set; }

        /// <summary>The bonus is paid only once the week's sum passes this value.</summary>
        public double UntilPerWeek { get; set; }
    }
}
