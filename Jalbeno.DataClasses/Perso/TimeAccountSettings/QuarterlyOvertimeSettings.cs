namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the quarterly overtime: the minutes of a quarter above FromMinutes, paid in its last month.</summary>
    public class QuarterlyOvertimeSettings
    {
        public int FromMinutes { get; set; }

        /// <summary>The minutes already paid monthly are taken off.</summary>
        public bool SubstractMonthlyHours { get; set; }
    }
}
