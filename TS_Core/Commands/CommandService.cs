using System;
using System.Collections.Generic;

namespace Jalbeno.Core.Commands
{
    public class CommandService : ICommandService
    {
        private readonly Dictionary<string, CommandConfiguration> m_commands = new Dictionary<string, CommandConfiguration>();

        public void RegisterCommand(CommandConfiguration command)
        {
            m_commands[command.Id] = command;
        }

        public void Execute(string commandId, IDictionary<string, string> parameters)
        {
            ExecuteCommand(commandId, parameters ?? new Dictionary<string, string>());
        }

        public void ExecuteCommand(string commandId, object parameter)
        {
            CommandConfiguration command;
            if (!m_commands.TryGetValue(commandId, out command))
            {
                throw new ArgumentException("Unknown command " + commandId, "commandId");
            }
            command.Execute(parameter);
        }
    }
}
