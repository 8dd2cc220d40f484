using System.Collections.Generic;
using Jalbeno.DataClasses.Security;

namespace Jalbeno.DataClasses.Perso.DutyRosterRelease
{
    /// <summary>Selects the steps of a release model: of the user groups, from and to a status (a condition left null is not applied).</summary>
    public class DutyRosterReleaseWorkflowFilter
    {
        public ts_DataDutyRosterReleaseModel DataDutyRosterReleaseModel { get; set; }

        public IEnumerable<ts_DataGroup> UserGroups { get; set; }

        public ts_DataDutyRosterPeriodStatus FromStatus { get; set; }

        public ts_DataDutyRosterPeriodStatus ToStatus { get; set; }
    }
}
