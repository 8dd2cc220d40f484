using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.Framework.Tools;

namespace Jalbeno.Perso.DutyRosterRelease
{
    /// <summary>
    /// Convenience overloads for the roster release service.
    /// </summary>
    public static class DutyRosterReleaseServiceExtensions
    {
        /// <summary>
        /// Sets the status of a period.
        /// </summary>
        /// <param name="service"></param>
        /// <param name="department">The department.</param>
        /// <param name="period">The period.</param>
        /// <param name="status">The status.</param>
        /// <returns>Operationsresult holding information about success.</returns>
        public static Framework.OperationResult SetPeriodStatus(this IDutyRosterReleaseService service,
                                                           ts_DataDienstplanArten department,
                                                           Zeitraum period,
                                                           ts_DataDutyRosterPeriodStatus status)
        {
            // Passes null for the fourth argument, so callers that have nothing to give for it can
            // leave it out.
            return service.SetPeriodStatus(department, period, status, null);
        }

    }
}
