using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    /// <summary>The commands registered by the modules.</summary>
    public interface ICommandService
    {
        void RegisterCommand(CommandConfiguration command);

        /// <summary>Executes the command with the parameters of an action; an unknown id throws.</summary>
        void Execute(string commandId, IDictionary<string, string> parameters);

        /// <summary>Executes the command with the parameter; an unknown id throws.</summary>
        void ExecuteCommand(string commandId, object parameter);

        /// <summary>Whether the command can run with the parameter; false for an unknown id.</summary>
        bool CanExecuteCommand(string commandId, object parameter);
    }
}
