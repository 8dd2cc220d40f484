using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>The commands registered by the modules.</summary>
    public interface ICommandService
    {
        void RegisterCommand(CommandConfiguration command);

        /// <summary>Executes the command; an unknown id throws.</summary>
        void Execute(string commandId, IDictionary<string, string> parameters);

        /// <summary>Executes the command with objects as parameters (e.g. a report to show); an unknown id throws.</summary>
        void ExecuteCommand(string commandId, IDictionary<string, object> parameters);
    }
}
