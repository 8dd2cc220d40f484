namespace Jalbeno.Perso.Rapport {
    /// <summary>
    /// Carries the quarter totals in minutes into the quarterly overtime calculation; both values
    /// are read only in the last month of a quarter.
    /// </summary>
    public class QuertalyForwards {
        /// <summary>
        /// Minuten im Quartal
        /// </summary>
        public int QuartalWorkingMinutes { get; set; }
        /// <summary>
        /// Vergütete Minuten im Quartal (1. Monat + 2. Monat)
        /// </summary>
        public int MonthlyPaidOutMinutes { get; set; }
    }
}
