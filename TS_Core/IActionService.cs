using System.Collections.Generic;
using Jalbeno.Core.Actions;

namespace Jalbeno.Core
{
    /// <summary>The actions registered by the modules.</summary>
    public interface IActionService
    {
        /// <summary>Registers the action; an action registered again under the same Id replaces the first.</summary>
        void RegisterAction(ActionConfiguration action);

        /// <summary>The actions under the parent, by OrderIndex.</summary>
        IEnumerable<ActionConfiguration> GetChildActions(string parentId);
    }
}
