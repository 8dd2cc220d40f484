/*
 * For each contract, lists one row per holiday and compensation pair from HolidayBalanceService up
 * to the period's end. It then adds a summary row whose Open cell holds the sum of the pairs'
 * CountValue.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Perso.EinsatzPlan;

namespace Jalbeno.Perso.Print
{
    /// <summary>The holidays worked and their compensation days per contract up to the end of the period, with what is still open.</summary>
    public class RapportHolidayBalance : PersoTableReport
    {
        public override string Name => "Holiday balance";

        protected override string[] Columns => new[] { "Person", "Holiday", "Compensation", "Open" };

        protected override IEnumerable<string[]> GetRows(ReportPeriod period, IList<ts_DataPersContract> contracts)
        {
            var service = new HolidayBalanceService(contracts, period.Period.End);
            foreach (KeyValuePair<ts_DataPersContract, IList<HolidayBalancePair>> balance in service.GetHolidayBalance(contracts))
            {
                foreach (HolidayBalancePair pair in balance.Value)
                    yield return new[] { balance.Key.PersonName, pair.GetHoliday(true), pair.GetHolidayBalance(), string.Empty };
                // Comes after the contract's pair rows. A contract with no pairs still gets this
                // row, showing 0. The number is formatted in the current culture.
                yield return new[] { balance.Key.PersonName, string.Empty, string.Empty, balance.Value.Sum(p => p.CountValue).ToString() };
            }
        }
    }
}
