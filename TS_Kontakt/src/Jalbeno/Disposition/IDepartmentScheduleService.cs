using Jalbeno.Framework.Annotations;

namespace Jalbeno.Disposition
{
    /// <summary>
    /// Service to read or save department schedule settings.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public interface IDepartmentScheduleService
    {
        /// <summary>
        /// A null array stores no filter for this user and department.
        /// </summary>
        void SaveWorkAreaFilter(int userId, int departmentId, [CanBeNull] int[] workAreaIds);

        /// <summary>
        /// Null when no filter is stored.
        /// </summary>
        [CanBeNull]
        int[] GetWorkAreaFilter(int userId, int departmentId);
    }
}
