namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of time account formulas that the time sheets name with the prefix TimeAccountSettings.</summary>
    public static partial class TimeAccountSettings
    {
        /// <summary>
        /// Settings of the account for work on days the debit plan has free: each such day counts 1
        /// (or its working minutes); a day is also counted when the week keeps fewer than
        /// MinCountFreeDays free days.
        /// </summary>
        public class DebitActualTimeAccountSettings
        {
            public bool InMinutes { get; set; }

            public int MinCountFreeDays { get; set; }
        }
    }
}
