namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>Settings of the account for single free days between working days.</summary>
        public class SingleFreeDaySettings
        {
            /// <summary>A single free day counts by the working percentage instead of 1.</summary>
            public bool IsWorkPensumDependent { get; set; }
        }
    }
}
