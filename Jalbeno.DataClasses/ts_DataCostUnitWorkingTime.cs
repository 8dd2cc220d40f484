using Jalbeno.DataClasses.Perso;

namespace Jalbeno.DataClasses
{
    /// <summary>The worked minutes of a duty roster entry booked to a cost unit.</summary>
    public class ts_DataCostUnitWorkingTime
    {
        public ts_DataCostUnitWorkingTime(ts_DataDienstplanEintrag shiftDay, ts_DataCostUnit costUnit, int minutes)
        {
            ShiftDay = shiftDay;
            ShiftDayId = shiftDay == null ? 0 : shiftDay.DienstplanID;
            CostUnit = costUnit;
            Minutes = minutes;
        }

        /// <summary>The duty roster entry (set again by callers that load the entries themselves).</summary>
        public ts_DataDienstplanEintrag ShiftDay { get; set; }

        /// <summary>The key (DienstplanID) of the duty roster entry.</summary>
        public int ShiftDayId { get; private set; }

        public ts_DataCostUnit CostUnit { get; private set; }

        public int Minutes { get; private set; }
    }
}
