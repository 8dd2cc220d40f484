using System;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContract
    {
        /// <summary>The rates valid on the day of the salary level of the contract's period fee running that day; null when there is none.</summary>
        public ts_DataSalaryLevelData GetSalaryLevelData(DateTime date)
        {
            ts_DataPersContractRolle periodFee = ContractRolle.FirstOrDefault(r => r.IsPeriodFee && r.SalaryLevel != null && r.Period.ContainsDate(date, false));
            return periodFee == null ? null : periodFee.SalaryLevel.SalaryLevelData.FirstOrDefault(d => d.ValidPeriod.ContainsDate(date, false));
        }
    }
}
