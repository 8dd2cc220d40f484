using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>What a view is shown with: the Id of its registration and the values the show command was given.</summary>
    public interface IViewConfiguration
    {
        string Id { get; }

        /// <summary>Whether only one view of this configuration (per name, see IViewNameGenerator) is opened.</summary>
        bool SingleInstance { get; }

        /// <summary>Values handed to the view, by name.</summary>
        IDictionary<string, object> PropertyBag { get; }
    }
}
