namespace Jalbeno.Core
{
    /// <summary>Names the view a configuration opens, so a view already open under the name is shown again instead of a new one.</summary>
    public interface IViewNameGenerator
    {
        string GetViewName(IViewConfiguration configuration);
    }
}
