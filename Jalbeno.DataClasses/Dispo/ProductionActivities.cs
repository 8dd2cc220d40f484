namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The first rehearsal, the premiere and the first performance of a production in a period; null when there is none.</summary>
    public class ProductionActivities
    {
        public ts_DataAuff RehersalStart { get; set; }

        public ts_DataAuff Premiere { get; set; }

        /// <summary>The start of the first performance; ts_DateTime.BaseDatePeriod.Start when there is none.</summary>
        public System.DateTime FirtsPerformance { get; set; }
    }
}
