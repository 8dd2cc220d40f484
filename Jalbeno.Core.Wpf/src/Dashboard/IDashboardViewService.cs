using Jalbeno.Framework;

namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>Loads, saves and edits the configurations of the start page views per user.</summary>
    public interface IDashboardViewService
    {
        void SaveConfiguration(IDashboardViewProvider provider, object configuration);

        object LoadConfiguration(IDashboardViewProvider provider);

        OperationResult EditConfiguration(IDashboardViewProvider provider, object configuration = null);
    }
}
