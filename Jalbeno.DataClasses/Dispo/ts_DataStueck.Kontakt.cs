/*
 * Finds the key activities of a production in a period from its activities, which are loaded
 * through an ActivityFilter and sorted by start.
 */
using System.Linq;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses.Dispo
{
    public partial class ts_DataStueck
    {
        /// <summary>The first rehearsal and the premiere of the production in the period.</summary>
        public ProductionActivities GetActivitiesByPeriod(Zeitraum period)
        {
            // Sorting first means each FirstOrDefault below picks the earliest match; activities
            // without an AuffTyp never count.
            var activities = new ts_DataAuff_C(Connection, new ActivityFilter(period.Start, period.End) { Production = this }).OrderBy(a => a.Start).ToList();
            return new ProductionActivities
            {
                RehersalStart = activities.FirstOrDefault(a => a.AuffTyp != null && a.AuffTyp.IsRehearsal),
                Premiere = activities.FirstOrDefault(a => a.AuffTyp != null && (a.AuffTyp.BaseCategory & ts_DataAuffTyp_C.ts_BaseCategorys.Premiere) != 0),
                FirtsPerformance = activities.Where(a => a.AuffTyp != null && (a.AuffTyp.BaseCategory & ts_DataAuffTyp_C.ts_BaseCategorys.Vorstellung) != 0)
                                             .Select(a => a.Start).DefaultIfEmpty(ts_DateTime.BaseDatePeriod.Start).First()
            };
        }
    }
}
