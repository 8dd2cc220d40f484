using System;
using System.Linq;

namespace Jalbeno.DataClasses.Personal
{
    public partial class ts_DataPersContractRolle
    {
        /// <summary>The day fee of the contract on the date: that of its first fee valid then with a day fee; 0 without.</summary>
        public static double GetDayFeeByDate(ts_DataPersContract contract, DateTime date)
        {
            return contract == null ? 0 : contract.ContractRolle.Where(r => r.Period.ContainsDate(date, false)).Select(r => r.DayFee).FirstOrDefault(f => f != 0);
        }
    }
}
