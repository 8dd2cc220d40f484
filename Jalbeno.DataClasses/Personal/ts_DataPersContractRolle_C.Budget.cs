using System;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractRolle_C
    {
        /// <summary>The fees the filter selects, by contract.</summary>
        public ts_DataPersContractRolle_C(TsDBA connection, PersContractRolleFilter filter)
        {
            m_connection = connection;
            Zeitraum period = filter.Period ?? new Zeitraum(DateTime.MinValue, DateTime.MaxValue);
            AddRange(connection.Load(ts_DataPersContractRolle.SelectSql + " JOIN PersContract c ON c.ContractID = t.ContractID" +
                " WHERE COALESCE(t.DifferingStart, c.VertragVon, @p0) <= @p1 AND COALESCE(t.DifferingEnd, c.VertragBis, @p1) >= @p0 ORDER BY t.ContractID, t.ContractRolleId",
                record => new ts_DataPersContractRolle(connection, record), period.Start, period.End));
        }

        /// <summary>The roles of the fees are read when asked for (ts_DataPersContractRolle.Role keeps none).</summary>
        public void LoadRollen()
        {
        }

        /// <summary>Reads the contracts of the fees.</summary>
        public void LoadContracts()
        {
            ForEach(fee => fee.PersContract.ToString());
        }
    }
}
