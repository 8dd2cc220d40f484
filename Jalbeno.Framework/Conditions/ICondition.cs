namespace Jalbeno.Framework.Conditions
{
    /// <summary>A condition on the value of a plan content. Its members come with the parts that evaluate conditions.</summary>
    public interface ICondition
    {
    }
}
