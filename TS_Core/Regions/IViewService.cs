using System.Collections.Generic;

namespace Jalbeno.Core.Regions
{
    /// <summary>Opens the views of the modules in the main window.</summary>
    public interface IViewService
    {
        void ShowView(ViewConfiguration view);

        /// <summary>Shows the view with the values of the show command (the PropertyBag of its configuration).</summary>
        void ShowView(ViewConfiguration view, IDictionary<string, object> properties);

        /// <summary>Keeps the view a module registered, to be shown by its id.</summary>
        void RegisterView(ViewConfiguration view);

        /// <summary>Shows the registered view with the id, handing it the parameter (its "parameter" value); singleInstance: one view of the id.</summary>
        void ShowView(string viewId, object parameter, bool singleInstance);

        /// <summary>
        /// Saves a view that holds saveable content when it can be saved, else shows why not; with
        /// closeView the saved view closes. False when nothing was saved.
        /// </summary>
        bool SaveView(object view, bool closeView);
    }
}
