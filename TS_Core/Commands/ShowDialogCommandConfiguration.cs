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

        protected internal override void Execute(object parameter)
        {
            Type type = Type.GetType(DialogType, true);
            using (Form dialog = (Form)Dependency.Resolve<IUnityContainer>().Resolve(type))
            {
                dialog.ShowDialog(Dependency.Resolve<IShell>().MainWindow as IWin32Window);
            }
        }
    }
}
