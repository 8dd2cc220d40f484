using System.Collections.Generic;

namespace Jalbeno.Core.Regions
{
    /// <summary>Opens the views of the modules in the main window.</summary>
    public interface IViewService
    {
        void ShowView(ViewConfiguration view);

        /// <summary>Opens the view with the values (the view gets them through IConfigurable&lt;IViewConfiguration&gt;).</summary>
        void ShowView(ViewConfiguration view, IDictionary<string, object> propertyBag);
    }
}
