using System;
using Jalbeno.Core.InversionOfControl;
using Unity;

namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// A command the actions execute by its Id: by default the ICommand named by ImplementingTypeName
    /// (assembly-qualified), built by the container each time; other kinds of configuration run otherwise
    /// (and can always run).
    /// </summary>
    public class CommandConfiguration : ICommandConfiguration
    {
        public string Id { get; set; }

        public string ImplementingTypeName { get; set; }

        protected internal virtual bool CanExecute(object parameter)
        {
            return ImplementingTypeName == null || CreateCommand().CanExecute(parameter);
        }

        protected internal virtual void Execute(object parameter)
        {
            CreateCommand().Execute(parameter);
        }

        private ICommand CreateCommand()
        {
            return (ICommand)Dependency.Resolve<IUnityContainer>().Resolve(Type.GetType(ImplementingTypeName, true));
        }
    }
}
