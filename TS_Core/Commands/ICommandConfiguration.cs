using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>What a command is run with: the Id of its registration, the ICommand that runs it and the values it is given.</summary>
    public interface ICommandConfiguration
    {
        string Id { get; }

        string ImplementingTypeName { get; }

        IDictionary<string, object> PropertyBag { get; }
    }
}
