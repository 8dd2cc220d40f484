using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The tables of an export profile.</summary>
    public class ts_DataPlan_C : List<ts_DataPlan>
    {
        private readonly TsDBA m_connection;

        public ts_DataPlan_C(TsDBA connection, ts_DataPlanExport export)
            : this(connection, "PlanExportID = @p0", export.PlanExportID)
        {
        }

        /// <summary>The plans meeting an SQL condition on the columns of the table Plan, with its parameters @p0, @p1, ...</summary>
        public ts_DataPlan_C(TsDBA connection, string where, params object[] values)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPlan.SelectSql + " WHERE " + where + " ORDER BY t.PlanID", record => new ts_DataPlan(connection, record), values));
        }

        /// <summary>A new plan, added to the collection and written by its Save.</summary>
        public ts_DataPlan GetNew()
        {
            ts_DataPlan plan = new ts_DataPlan(m_connection);
            Add(plan);
            return plan;
        }
    }
}
