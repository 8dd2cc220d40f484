using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Global;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    public partial class ts_DataCostUnit_C
    {
        /// <summary>The cost units offered as columns: those bookable in the period and those shown, checked when shown.</summary>
        public static Dictionary<ts_DataCostUnit, bool> LoadCostUnitColumnSettings(IEnumerable<ts_DataCostUnit> shown, Zeitraum period)
        {
            var shownUnits = new HashSet<ts_DataCostUnit>(shown.Where(c => c != null));
            return ts_evt.BasicCache.GetData_C<ts_DataCostUnit_C>(ts_BasicData.CostUnit)
                .Where(c => shownUnits.Contains(c) || c.BookablePeriod.GetOverlappingPeriod(period) != null)
                .ToDictionary(c => c, c => shownUnits.Contains(c));
        }
    }
}
