/*
 * Loads the release model that has the given primary key, so the list holds one item, or none when
 * the key is unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>The release models.</summary>
    public class ts_DataDutyRosterReleaseModel_C : List<ts_DataDutyRosterReleaseModel>
    {
        public ts_DataDutyRosterReleaseModel_C(TsDBA connection, int primaryKey)
        {
            AddRange(connection.Load(ts_DataDutyRosterReleaseModel.SelectSql + " WHERE t.ModelID = @p0", record => new ts_DataDutyRosterReleaseModel(connection, record), primaryKey));
        }
    }
}
