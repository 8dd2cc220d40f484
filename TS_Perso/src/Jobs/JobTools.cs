/*
 * Builds parameter objects for two roster jobs from their settings: copying duties, and setting a
 * duty roster period's status. Each builder returns null for absent or disabled settings.
 * Otherwise it looks up the configured ids in the shared cache held by ts_evt and copies the
 * numeric limits unchanged.
 */
using Jalbeno.DataClasses.Global;
using Jalbeno.DataClasses.Perso;
using Jalbeno.DataClasses.Perso.DutyRosterRelease;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Perso.Jobs {
    public static class JobTools {
        [CanBeNull]
        public static CopyDutiesJobParameters CreateCopyDutiesJobParameters([CanBeNull]RunCopyDutiesJobSettings settings) {
            // Null tells the caller not to run the copy duties job; only enabled settings yield
            // parameters.
            if (settings == null || !settings.Enabled)
                return null;

            // Source and Target are each fetched by one id, while Departments passes DepartmentIds
            // as a whole to the same lookup against DienstplanArten.
            var result = new CopyDutiesJobParameters
                             {
                                 Source =
                                     ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(
                                         ts_BasicData.DienstplanEintragArt, settings.SourceId),
                                 Target =
                                     ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanEintragArt>(
                                         ts_BasicData.DienstplanEintragArt, settings.TargetId),
                                 Departments =
                                     ts_evt.BasicCache.GetDataByPK<ts_DataDienstplanArten>(
                                         ts_BasicData.DienstplanArten, settings.DepartmentIds),
                                 MaxDaysCount = settings.MaxDaysCount
                             };
            return result;
        }

        /// <summary>
        /// Returns null for missing or disabled settings, like the copy duties builder.
        /// </summary>
        public static SetDutyRosterPeriodStatusJobParameters CreateSetDutyRosterPeriodStatusJobParameters(
            [CanBeNull] RunSetDutyRosterPeriodStatusJobSettings settings) {
            if (settings == null || !settings.Enabled)
                return null;

            // RequiredCurrentStatus is fetched by RequiredCurrentStatusIds through the same cache
            // call that resolves NewStatus.
            var result = new SetDutyRosterPeriodStatusJobParameters {
                    NewStatus = ts_evt.BasicCache.GetDataByPK<ts_DataDutyRosterPeriodStatus>(
                        ts_BasicData.DutyRosterPeriodStatus, settings.NewStatusId),
                    RequiredCurrentStatus = ts_evt.BasicCache.GetDataByPK<ts_DataDutyRosterPeriodStatus>(
                        ts_BasicData.DutyRosterPeriodStatus, settings.RequiredCurrentStatusIds),
                    PassedNumberOfDays = settings.PassedNumberOfDays
                    };
            return result;
        }
    }
}
