using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalbeno.Core.InversionOfControl;
using Unity;

namespace Jalbeno.Core.Commands
{
    /// <summary>Shows a dialog: the form named by DialogType (assembly-qualified), built by the container.</summary>
    public class ShowDialogCommandConfiguration : CommandConfiguration
    {
        public string DialogType { get; set; }

        /// <summary>The permissions the dialog names (comma separated).</summary>
        public string RequiredPermissions { get; set; }

        /// <summary>The database roles the dialog names (comma separated).</summary>
        public string RequiredRoles { get; set; }

        protected internal override void Execute(object parameter)
        {
            Type type = Type.GetType(DialogType, true);
            using (Form dialog = (Form)Dependency.Resolve<IUnityContainer>().Resolve(type))
            {
                IConfigurable<IDialogConfiguration> configurable = dialog as IConfigurable<IDialogConfiguration>;
                if (configurable != null)
                {
                    configurable.Configure(new Execution(Id, parameter));
                }
                dialog.ShowDialog(Dependency.Resolve<IShell>().MainWindow as IWin32Window);
            }
        }
    }
}
