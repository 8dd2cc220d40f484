namespace Jalbeno.Framework.Conditions
{
    /// <summary>A condition under which a part of a plan is formatted otherwise.</summary>
    public interface ICondition
    {
    }
}
