namespace Jalbeno.Core.Plan
{
    /// <summary>Permission settings of plans. Its members come with the parts that call them.</summary>
    public interface IPlanPermissionsSettingsService
    {
    }
}
