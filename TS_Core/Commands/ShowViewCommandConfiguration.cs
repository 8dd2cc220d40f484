using System.Collections.Generic;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Regions;

namespace Jalbeno.Core.Commands
{
    /// <summary>Opens a view in the main window; the view is the one it was registered with (RegisterView().WithCommand()).</summary>
    public class ShowViewCommandConfiguration : CommandConfiguration
    {
        internal ViewConfiguration View { get; set; }

        protected internal override void Execute(IDictionary<string, string> parameters)
        {
            Dependency.Resolve<IViewService>().ShowView(View);
        }
    }
}
