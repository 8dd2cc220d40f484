namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Information on the departments of activities, cached until <see cref="ResetData"/>.</summary>
    public interface IActivityDepartmentInformationService
    {
        void ResetData();

        /// <summary>The services (shifts) the activity counts for the staff of the department; 0 when it counts none.</summary>
        double GetShiftCount(ts_DataAuff activity, Perso.ts_DataDienstplanArten department);
    }
}
