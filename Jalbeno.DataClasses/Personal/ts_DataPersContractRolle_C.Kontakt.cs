using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractRolle_C
    {
        /// <summary>The fees of the contract for the role (0: the period fees) that overlap the period, by start.</summary>
        public ts_DataPersContractRolle_C(TsDBA connection, ts_DataPersContract contract, int roleId, Zeitraum period)
        {
            m_connection = connection;
            AddRange(contract.ContractRolle.Where(r => (r.RolleId ?? 0) == roleId && r.Period.OverlapsWith(period)).OrderBy(r => r.Von));
        }
    }
}
