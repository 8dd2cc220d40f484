using System.Collections.Generic;

namespace Jalbeno.Core.Regions
{
    /// <summary>Opens the views of the modules in the main window.</summary>
    public interface IViewService
    {
        void ShowView(ViewConfiguration view);

        /// <summary>Shows the view with the values of the show command (the PropertyBag of its configuration).</summary>
        void ShowView(ViewConfiguration view, IDictionary<string, object> properties);

        /// <summary>
        /// Saves a view that holds saveable content when it can be saved, else shows why not; with
        /// closeView the saved view closes. False when nothing was saved.
        /// </summary>
        bool SaveView(object view, bool closeView);
    }
}
