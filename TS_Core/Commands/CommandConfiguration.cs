using System;
using Jalbeno.Core.InversionOfControl;
using Unity;

namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// A command the actions execute by its Id: by default the ICommand named by ImplementingTypeName
    /// (assembly-qualified), built by the container each time and configured with this configuration
    /// (IConfigurable&lt;ICommandConfiguration&gt;); other kinds of configuration run otherwise (and can
    /// always run).
    /// </summary>
    public class CommandConfiguration : ICommandConfiguration
    {
        public string Id { get; set; }

        public string ImplementingTypeName { get; set; }

        protected internal virtual bool CanExecute(object parameter)
        {
            return ImplementingTypeName == null || CreateCommand().CanExecute(parameter);
        }

        /// <summary>Runs the command with the parameter when it can run with it.</summary>
        protected internal virtual void Execute(object parameter)
        {
            ICommand command = CreateCommand();
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        private ICommand CreateCommand()
        {
            ICommand command = (ICommand)Dependency.Resolve<IUnityContainer>().Resolve(Type.GetType(ImplementingTypeName, true));
            IConfigurable<ICommandConfiguration> configurable = command as IConfigurable<ICommandConfiguration>;
            if (configurable != null)
            {
                configurable.Configure(this);
            }
            return command;
        }
    }
}
