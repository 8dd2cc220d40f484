namespace Jalbeno.DataClasses.Plan
{
    /// <summary>A plan laid out by the plan service (e.g. an address list).</summary>
    public interface IPlan
    {
    }
}
