using System;
using Jalbeno.Core.InversionOfControl;
using Unity;

namespace Jalbeno.Core.Commands
{
    /// <summary>
    /// A command the actions execute by its Id: by default the ICommand named by ImplementingTypeName
    /// (assembly-qualified), built by the container each time and configured with the values it is run
    /// with (IConfigurable&lt;ICommandConfiguration&gt;); other kinds of configuration run otherwise (and can
    /// always run).
    /// </summary>
    public class CommandConfiguration
    {
        public string Id { get; set; }

        public string ImplementingTypeName { get; set; }

        protected internal virtual bool CanExecute(object parameter)
        {
            return ImplementingTypeName == null || CreateCommand(parameter).CanExecute(parameter);
        }

        /// <summary>Runs the command with the parameter when it can run with it.</summary>
        protected internal virtual void Execute(object parameter)
        {
            ICommand command = CreateCommand(parameter);
            if (command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }

        /// <summary>The command, configured (IConfigurable&lt;ICommandConfiguration&gt;) with the values it is run with.</summary>
        private ICommand CreateCommand(object parameter)
        {
            ICommand command = (ICommand)Dependency.Resolve<IUnityContainer>().Resolve(Type.GetType(ImplementingTypeName, true));
            IConfigurable<ICommandConfiguration> configurable = command as IConfigurable<ICommandConfiguration>;
            if (configurable != null)
            {
                configurable.Configure(new Execution(Id, parameter, ImplementingTypeName));
            }
            return command;
        }

        /// <summary>A run of a command or dialog: its Id and the values it is run with (a dictionary of values or of texts).</summary>
        protected class Execution : ICommandConfiguration, IDialogConfiguration
        {
            public Execution(string id, object parameter, string implementingTypeName = null)
            {
                Id = id;
                ImplementingTypeName = implementingTypeName;
                PropertyBag = new System.Collections.Generic.Dictionary<string, object>();
                System.Collections.IDictionary values = parameter as System.Collections.IDictionary;
                if (values != null)
                {
                    foreach (System.Collections.DictionaryEntry value in values)
                    {
                        PropertyBag[(string)value.Key] = value.Value;
                    }
                }
            }

            public string Id { get; private set; }

            public string ImplementingTypeName { get; private set; }

            public System.Collections.Generic.IDictionary<string, object> PropertyBag { get; private set; }
        }
    }
}
