/*
 * Builds a WHERE clause from the filter parts that are set, and loads the matching workflow steps
 * in key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>The steps of release models a filter selects.</summary>
    public class ts_DataDutyRosterReleaseWorkflow_C : List<ts_DataDutyRosterReleaseWorkflow>
    {
        public ts_DataDutyRosterReleaseWorkflow_C(TsDBA connection, DutyRosterReleaseWorkflowFilter filter)
        {
            // A condition is added only for a filter part that is not null, so an empty filter
            // selects every step. The clause text is appended to SelectSql, and its values are
            // passed as the parameters.
            SqlWhere where = new SqlWhere();
            if (filter.DataDutyRosterReleaseModel != null)
                where.Add("t.ModelID = {0}", filter.DataDutyRosterReleaseModel.ModelID);
            if (filter.UserGroups != null)
                where.AddIn("t.GruppeID", filter.UserGroups.Select(g => g.GruppeID));
            if (filter.FromStatus != null)
                where.Add("t.FromStatusID = {0}", filter.FromStatus.StatusID);
            if (filter.ToStatus != null)
                where.Add("t.ToStatusID = {0}", filter.ToStatus.StatusID);
            AddRange(connection.Load(ts_DataDutyRosterReleaseWorkflow.SelectSql + where + " ORDER BY t.WorkflowID", record => new ts_DataDutyRosterReleaseWorkflow(connection, record), where.Values));
        }
    }
}
