/*
 * Loads seating plans into the list with one query ordered by SeatingPlanId. The one-argument
 * constructor passes activeOnly as false, so it loads every plan, inactive ones included.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Dispo.Ticketing
{
    /// <summary>All rows, or only the active ones.</summary>
    [AttributeClasses.MasterDataTypeInfo(ResourceType = typeof(Properties.Resources), DisplayNameResourceName = "ts_DataSeatingPlan_C")]
    public class ts_DataSeatingPlan_C : List<ts_DataSeatingPlan>
    {
        /// <summary>All seating plans (the cache's collection).</summary>
        public ts_DataSeatingPlan_C(TsDBA connection) : this(connection, false)
        {
        }

        /// <summary>
        /// activeOnly adds the condition IsInactive = false. Without it, the where clause stays
        /// empty and every row loads.
        /// </summary>
        public ts_DataSeatingPlan_C(TsDBA connection, bool activeOnly)
        {
            SqlWhere where = new SqlWhere();
            if (activeOnly)
            {
                where.Add("t.IsInactive = {0}", false);
            }
            AddRange(connection.Load(ts_DataSeatingPlan.SelectSql + where + " ORDER BY t.SeatingPlanId", record => new ts_DataSeatingPlan(connection, record), where.Values));
        }
    }
}
