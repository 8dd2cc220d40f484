using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>All order export plans, ordered by name.</summary>
    public class ts_DataOrderExportPlan_C : List<ts_DataOrderExportPlan>
    {
        private readonly TsDBA m_connection;

        public ts_DataOrderExportPlan_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataOrderExportPlan.SelectSql + " ORDER BY t.Bezeichnung", record => new ts_DataOrderExportPlan(connection, record)));
        }

        /// <summary>A new plan, added to the collection and written by its Save.</summary>
        public ts_DataOrderExportPlan GetNew()
        {
            ts_DataOrderExportPlan plan = new ts_DataOrderExportPlan(m_connection);
            Add(plan);
            return plan;
        }
    }
}
