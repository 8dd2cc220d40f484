namespace Jalbeno.Core.Plan
{
    /// <summary>Plans based on activities. Its members come with the parts that call them.</summary>
    public interface IActivityBasedPlanService
    {
    }
}
