/*
 * Saves and loads, per user and department, a list of work-area IDs through the injected settings
 * service. Both the save and the get path build their SettingsInfo with CreateSettingsInfo, so a
 * filter saved for one user and department pair is read back by the same pair.
 */
using System.Globalization;
using Jalbeno.Core.Settings;
using Jalbeno.DataClasses.AttributeClasses;
using Jalbeno.Framework;
using Jalbeno.Framework.Annotations;

namespace Jalbeno.Disposition
{
    [UsedImplicitly]
    public class DepartmentScheduleService : IDepartmentScheduleService
    {
        [NotNull]
        private readonly ISettingsService m_settingsService;

        public DepartmentScheduleService([NotNull] ISettingsService settingsService)
        {
            Requires.NotNull(settingsService, "settingsService");

            m_settingsService = settingsService;
        }

        internal SettingsInfo CreateSettingsInfo(int departmentId, int userId)
        {
            // Invariant culture keeps the key text independent of locale; for example, department
            // 7 and user 3 give key department_7 and context user_3.
            var settingsInfo = new SettingsInfo
            {
                Section = "disposcheduling.workareafilter",
                Key = "department_" + departmentId.ToString(CultureInfo.InvariantCulture),
                Context = "user_" + userId.ToString(CultureInfo.InvariantCulture),
            };

            return settingsInfo;
        }

        public void SaveWorkAreaFilter(int userId, int departmentId, int[] workAreaIds)
        {
            // CreateSettingsInfo takes the department first and the user second, the reverse of
            // this method's parameters.
            SettingsInfo settingsInfo = CreateSettingsInfo(departmentId, userId);
            m_settingsService.SetGlobalSetting(settingsInfo, workAreaIds);
        }

        public int[] GetWorkAreaFilter(int userId, int departmentId)
        {
            SettingsInfo settingsInfo = CreateSettingsInfo(departmentId, userId);
            int[] result = m_settingsService.GetGlobalSetting<int[]>(settingsInfo);
            return result;
        }
    }
}
