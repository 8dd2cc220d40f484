namespace Jalbeno.DataClasses.Dispo
{
    /// <summary>Information on the departments of activities, cached until <see cref="ResetData"/>.</summary>
    public interface IActivityDepartmentInformationService
    {
        void ResetData();
    }
}
