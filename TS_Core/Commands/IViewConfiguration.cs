using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>What a view is shown with: the Id of its registration and the values the show command was given.</summary>
    public interface IViewConfiguration
    {
        string Id { get; }

        IDictionary<string, object> PropertyBag { get; }
    }
}
