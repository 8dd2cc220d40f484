using System.Windows.Forms;

namespace Jalbeno.CompositeExtensions.Regions
{
    /// <summary>The named areas of the main window in which views are shown.</summary>
    public interface IRegionManager
    {
        void RegisterRegion(string regionName, Control host);

        /// <summary>Shows the view in the region, in front of the views already there.</summary>
        void ShowInRegion(string regionName, Control view);
    }
}
