namespace Jalbeno.Core.Regions
{
    /// <summary>Opens the views of the modules in the main window.</summary>
    public interface IViewService
    {
        void ShowView(ViewConfiguration view);
    }
}
