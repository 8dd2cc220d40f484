namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>A cost unit as booked on a production (ts_DataStueck.CostUnits).</summary>
    public class ts_DataStueckCostUnit
    {
        internal ts_DataStueckCostUnit(ts_DataCostUnit costUnit)
        {
            CostUnit = costUnit;
        }

        public ts_DataCostUnit CostUnit { get; private set; }
    }
}
