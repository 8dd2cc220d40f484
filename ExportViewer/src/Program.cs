/*
 * Runs the export viewer window with the user's saved settings, or defaults when none were saved.
 */
using System;
using System.Windows.Forms;

namespace ClassLibrary
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new ExportViewer { UserSettings = Tools.LoadUserSettings() });
        }
    }
}
