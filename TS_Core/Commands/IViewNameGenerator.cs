namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// Names the instance of a view a configuration asks for: a view of that name already open is shown
    /// again instead of a new one; null asks for a new view.
    /// </summary>
    public interface IViewNameGenerator
    {
        string GetViewName(IViewConfiguration viewConfiguration);
    }
}
