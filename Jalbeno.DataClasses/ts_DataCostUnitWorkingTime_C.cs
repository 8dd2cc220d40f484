using System.Collections.Generic;
using System.Linq;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Personal;
using Jalbeno.DataClasses.Security;
using Jalbeno.Framework.Tools;

namespace Jalbeno.DataClasses
{
    /// <summary>The work of roster entries booked on cost units.</summary>
    public class ts_DataCostUnitWorkingTime_C : List<ts_DataCostUnitWorkingTime>
    {
        private readonly TsDBA m_connection;

        /// <summary>
        /// The bookings of the contracts' entries of the kind in the period (on the cost unit when given): the
        /// stored ones, and for an entry with a cost unit of its own and none stored its whole work on it.
        /// </summary>
        public ts_DataCostUnitWorkingTime_C(TsDBA connection, Zeitraum period, IEnumerable<ts_DataPersContract> contracts, ts_DataDienstplanEintragArt art, ts_DataCostUnit costUnit = null)
        {
            m_connection = connection;
            var entries = new ts_DataDienstplanEintrag_C(connection, new DienstplanFilter(period) { Contracts = contracts.ToList(), DienstplanEintragArt = art });
            Dictionary<int, ts_DataDienstplanEintrag> byId = entries.Where(e => e.DienstplanID != 0).ToDictionary(e => e.DienstplanID);
            SqlWhere where = new SqlWhere().AddIn("t.DienstplanID", byId.Keys);
            List<ts_DataCostUnitWorkingTime> stored = connection.Load(ts_DataCostUnitWorkingTime.SelectSql + where, record => new ts_DataCostUnitWorkingTime(connection, record), where.Values);
            foreach (ts_DataCostUnitWorkingTime time in stored)
                time.ShiftDay = byId[time.ShiftDayId];
            var bookedEntries = new HashSet<int>(stored.Select(t => t.ShiftDayId));
            AddRange(stored.Where(t => costUnit == null || t.CostUnitId == costUnit.CostUnitId));
            AddRange(entries.Where(e => !bookedEntries.Contains(e.DienstplanID) && e.CostUnit != null && (costUnit == null || e.CostUnit.Value == costUnit.Value))
                            .Select(e => new ts_DataCostUnitWorkingTime(e, e.CostUnit, e.WorkingMinutes)));
        }

        /// <summary>An empty collection to make new bookings with GetNew.</summary>
        public ts_DataCostUnitWorkingTime_C(TsDBA connection, int costUnitWorkingTimeId)
        {
            m_connection = connection;
        }

        /// <summary>A new booking (saved with its Save); it is added to the collection.</summary>
        public ts_DataCostUnitWorkingTime GetNew()
        {
            var time = new ts_DataCostUnitWorkingTime(m_connection);
            Add(time);
            return time;
        }

        /// <summary>The right of the logged-in user on the bookings.</summary>
        public static SQLRight GetPermission()
        {
            return ts_Security.GetPermission("CostUnitWorkingTime", SQLRight.Write);
        }
    }
}
