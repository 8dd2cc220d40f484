using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.DataClasses.Tours
{
    public partial class ts_DataTour
    {
        /// <summary>The cost unit the tour's work and bonuses are booked on; null when none.</summary>
        public ts_DataCostUnit CostUnit
        {
            get
            {
                object id = Connection.ExecuteScalar("SELECT t.CostUnitId FROM Tour t WHERE t.TourID = @p0", TourID);
                return id == null || id is System.DBNull ? null : ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit).FirstOrDefault(c => c.CostUnitId == System.Convert.ToInt32(id));
            }
        }

        /// <summary>The bonuses of the tour's staff.</summary>
        public List<ts_DataTourBonus> TourBonues
        {
            get { return Connection.Load(ts_DataTourBonus.SelectSql + " WHERE t.TourID = @p0 ORDER BY t.TourBonusID", record => new ts_DataTourBonus(Connection, record), TourID); }
        }

        /// <summary>The contracts of the tour's staff.</summary>
        public List<ts_DataTourContract> TourContracts
        {
            get { return Connection.Load(ts_DataTourContract.SelectSql + " WHERE t.TourID = @p0 ORDER BY t.TourContractID", record => new ts_DataTourContract(Connection, record), TourID); }
        }
    }
}
