using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>The commands registered by the modules.</summary>
    public interface ICommandService
    {
        void RegisterCommand(CommandConfiguration command);

        /// <summary>Executes the command; an unknown id throws.</summary>
        void Execute(string commandId, IDictionary<string, string> parameters);

        /// <summary>Executes the command with the parameter (for a view: the values it is opened with); an unknown id throws.</summary>
        void ExecuteCommand(string commandId, object parameter);
    }
}
