using System;
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Regions;

namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// Opens a view in the main window; the view is the one it was registered with (RegisterView().WithCommand()).
    /// The parameter (a dictionary of values, or of texts from an action) becomes the view's PropertyBag.
    /// </summary>
    public class ShowViewCommandConfiguration : CommandConfiguration
    {
        internal ViewConfiguration View { get; set; }

        /// <summary>The Id of the view shown, for a command registered on its own (not by RegisterView().WithCommand()).</summary>
        public string ViewId { get; set; }

        /// <summary>Values the view is shown with besides the parameter's (e.g. the page to show).</summary>
        public List<Tuple<string, string>> ViewParameters { get; set; }

        protected internal override void Execute(object parameter)
        {
            IDictionary<string, object> properties = parameter as IDictionary<string, object>;
            if (properties == null)
            {
                properties = new Dictionary<string, object>();
                IDictionary<string, string> texts = parameter as IDictionary<string, string>;
                if (texts != null)
                {
                    foreach (KeyValuePair<string, string> text in texts)
                    {
                        properties[text.Key] = text.Value;
                    }
                }
            }
            if (ViewParameters != null)
            {
                foreach (Tuple<string, string> viewParameter in ViewParameters)
                {
                    properties[viewParameter.Item1] = viewParameter.Item2;
                }
            }
            Dependency.Resolve<IViewService>().ShowView(View ?? Dependency.Resolve<ViewConfiguration>(ViewId), properties);
        }
    }
}
