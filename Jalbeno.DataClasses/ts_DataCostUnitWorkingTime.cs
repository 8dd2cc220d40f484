using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses
{
    /// <summary>The worked minutes of a duty roster entry booked to a cost unit.</summary>
    public class ts_DataCostUnitWorkingTime
    {
        public ts_DataCostUnitWorkingTime(ts_DataDienstplanEintrag shiftDay, ts_DataCostUnit costUnit, int minutes)
        {
            ShiftDay = shiftDay;
            CostUnit = costUnit;
            Minutes = minutes;
        }

        public ts_DataDienstplanEintrag ShiftDay { get; private set; }

        public ts_DataCostUnit CostUnit { get; private set; }

        public int Minutes { get; private set; }
    }
}
