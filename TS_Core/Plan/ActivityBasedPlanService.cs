namespace Jalbeno.Core.Plan
{
    /// <summary>The IActivityBasedPlanService registered by the program start.</summary>
    public class ActivityBasedPlanService : IActivityBasedPlanService
    {
    }
}
