using System;
using Jalbeno.Core.InversionOfControl;

namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// A command the actions execute by its Id: the ICommand named by ImplementingTypeName
    /// (assembly-qualified), built by the container and configured with this configuration; the other
    /// kinds of configuration run in their own way.
    /// </summary>
    public class CommandConfiguration : ICommandConfiguration
    {
        public string Id { get; set; }

        public string ImplementingTypeName { get; set; }

        protected internal virtual void Execute(object parameter)
        {
            ICommand command = (ICommand)Dependency.Resolve(Type.GetType(ImplementingTypeName, true));
            IConfigurable<ICommandConfiguration> configurable = command as IConfigurable<ICommandConfiguration>;
            if (configurable != null)
            {
                configurable.Configure(this);
            }
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
