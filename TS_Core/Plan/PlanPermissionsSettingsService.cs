namespace Jalbeno.Core.Plan
{
    /// <summary>The IPlanPermissionsSettingsService registered by the program start.</summary>
    public class PlanPermissionsSettingsService : IPlanPermissionsSettingsService
    {
    }
}
