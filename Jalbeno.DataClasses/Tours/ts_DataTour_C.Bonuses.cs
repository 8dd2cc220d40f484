using System;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Tours
{
    public partial class ts_DataTour_C
    {
        /// <summary>Whether the tour's bonuses are booked already on a roster entry of its contracts within the tour.</summary>
        public static bool HasBonusEntries(ts_DataTour tour)
        {
            object count = ts_evt.aktConnection.ExecuteScalar(
                "SELECT COUNT(*) FROM ZulagenDienstplan z JOIN DienstplanEintrag d ON d.DienstplanEintragId = z.DienstplanID " +
                "WHERE z.ZulageID IN (SELECT b.ZulageID FROM TourBonus b WHERE b.TourID = @p0) AND d.ContractID IN (SELECT c.ContractID FROM TourContract c WHERE c.TourID = @p0) " +
                "AND d.Datum >= @p1 AND d.Datum < @p2", tour.TourID, tour.StartDate.Date, tour.EndDate.Date.AddDays(1));
            return Convert.ToInt32(count) > 0;
        }
    }
}
