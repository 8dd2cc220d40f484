using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The columns of a plan, in their order.</summary>
    public class ts_DataPlanSpalte_C : List<ts_DataPlanSpalte>
    {
        private readonly TsDBA m_connection;
        private readonly ts_DataPlan m_plan;

        public ts_DataPlanSpalte_C(TsDBA connection, ts_DataPlan plan)
        {
            m_connection = connection;
            m_plan = plan;
            AddRange(connection.Load(ts_DataPlanSpalte.SelectSql + " WHERE t.PlanID = @p0 ORDER BY t.SpalteID", record => new ts_DataPlanSpalte(connection, record), plan.PlanID));
        }

        /// <summary>A new column of the plan, added to the collection and written by its Save.</summary>
        public ts_DataPlanSpalte GetNew()
        {
            ts_DataPlanSpalte column = new ts_DataPlanSpalte(m_connection) { PlanID = m_plan.PlanID };
            Add(column);
            return column;
        }
    }
}
