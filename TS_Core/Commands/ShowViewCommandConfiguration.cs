using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Regions;

namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// Opens a view in the main window; the view is the one it was registered with
    /// (RegisterView().WithCommand()), opened with the values of the parameter (a dictionary).
    /// </summary>
    public class ShowViewCommandConfiguration : CommandConfiguration
    {
        internal ViewConfiguration View { get; set; }

        protected internal override void Execute(object parameter)
        {
            IDictionary<string, object> propertyBag = parameter as IDictionary<string, object>;
            IDictionary<string, string> texts = parameter as IDictionary<string, string>;
            if (propertyBag == null && texts != null)
            {
                propertyBag = texts.ToDictionary(p => p.Key, p => (object)p.Value);
            }
            Dependency.Resolve<IViewService>().ShowView(View, propertyBag ?? new Dictionary<string, object>());
        }
    }
}
