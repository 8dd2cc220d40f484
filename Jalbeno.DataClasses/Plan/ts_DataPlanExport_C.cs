/*
 * Fills the list at construction from one of three queries: all profiles by name, the one with a
 * given PlanExportID, or those with a given name. The connection is kept for GetNew.
 */
using System.Collections.Generic;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>The export profiles: all, the one with a number, or those with a name.</summary>
    public class ts_DataPlanExport_C : List<ts_DataPlanExport>
    {
        private readonly TsDBA m_connection;

        public ts_DataPlanExport_C(TsDBA connection)
        {
            m_connection = connection;
            AddRange(connection.Load(ts_DataPlanExport.SelectSql + " ORDER BY t.Bezeichnung", record => new ts_DataPlanExport(connection, record)));
        }

        public ts_DataPlanExport_C(TsDBA connection, int planExportID)
        {
            m_connection = connection;
            // An unknown number leaves the list empty.
            AddRange(connection.Load(ts_DataPlanExport.SelectSql + " WHERE t.PlanExportID = @p0", record => new ts_DataPlanExport(connection, record), planExportID));
        }

        public ts_DataPlanExport_C(TsDBA connection, string bezeichnung)
        {
            m_connection = connection;
            // Profiles with equal names come back in key order; no match leaves the list empty.
            AddRange(connection.Load(ts_DataPlanExport.SelectSql + " WHERE t.Bezeichnung = @p0 ORDER BY t.PlanExportID", record => new ts_DataPlanExport(connection, record), bezeichnung));
        }

        /// <summary>A new profile, written by its Save.</summary>
        public ts_DataPlanExport GetNew()
        {
            // The profile is not added to this list.
            return new ts_DataPlanExport(m_connection);
        }
    }
}
