using System;
using System.Linq;
using System.Windows.Forms;

namespace Jalbeno.Core.Forms
{
    /// <summary>
    /// Runs the dialogs of calls that come from another program (on the IPC server's threads) on the
    /// thread of the program's first open form, the main window's.
    /// </summary>
    public static class UiThread
    {
        public static T Invoke<T>(Func<T> show)
        {
            Form main = Application.OpenForms.Cast<Form>().FirstOrDefault();
            return main != null && main.InvokeRequired ? (T)main.Invoke(show) : show();
        }
    }
}
