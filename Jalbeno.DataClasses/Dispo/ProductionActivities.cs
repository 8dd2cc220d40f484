namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>The first rehearsal and the premiere (first performance) of a production in a period; null when there is none.</summary>
    public class ProductionActivities
    {
        public ts_DataAuff RehersalStart { get; set; }

        public ts_DataAuff Premiere { get; set; }
    }
}
