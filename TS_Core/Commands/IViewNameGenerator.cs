namespace Jalbeno.Core.Commands
{
    /// <summary>Names an opened view, so that a single-instance view is brought to the front instead of opened again.</summary>
    public interface IViewNameGenerator
    {
        string GetViewName(IViewConfiguration viewConfiguration);
    }
}
