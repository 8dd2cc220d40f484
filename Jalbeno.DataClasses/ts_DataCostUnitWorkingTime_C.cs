using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    /// <summary>The worked minutes of the contracts' entries (of a kind) in the period that are booked to a cost unit (to the one given, when set).</summary>
    public class ts_DataCostUnitWorkingTime_C : List<ts_DataCostUnitWorkingTime>
    {
        public ts_DataCostUnitWorkingTime_C(TsDBA connection, Zeitraum period, IEnumerable<ts_DataPersContract> contracts, ts_DataDienstplanEintragArt art, ts_DataCostUnit costUnit)
        {
            var entries = new ts_DataDienstplanEintrag_C(connection, new DienstplanFilter(period) { Contracts = contracts.ToList(), DienstplanEintragArt = art });
            AddRange(entries.Where(e => e.CostUnit != null && (costUnit == null || e.CostUnit.Value == costUnit.Value))
                            .Select(e => new ts_DataCostUnitWorkingTime(e, e.CostUnit, e.WorkingMinutes)));
        }
    }
}
