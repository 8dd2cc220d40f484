namespace Jalbeno.DataClasses.Perso
{
    /// <summary>Settings of the monthly overtime: the minutes of a month above FromMinutes.</summary>
    public class MonthlyOvertimeSettings
    {
        public int FromMinutes { get; set; }

        /// <summary>Counts the present time only (not the credited time of absences).</summary>
        public bool OnlyPrensentTime { get; set; }

        /// <summary>Nothing is paid monthly in the last month of a quarter (the quarterly account pays then).</summary>
        public bool WithoutLastMonthOfQuarter { get; set; }
    }
}
