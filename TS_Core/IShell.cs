using System;
using Jalbeno.Core.Interfaces;

namespace Jalbeno.Core
{
    /// <summary>The shell of the application: it shows, reloads and closes the main window.</summary>
    public interface IShell
    {
        IMainWindow MainWindow { get; }

        /// <summary>True once <see cref="ExitApplication"/> succeeded, so the start does not log in again.</summary>
        bool IsApplicationExiting { get; }

        event EventHandler MainWindowShown;

        bool CloseMainWindow();

        /// <summary>Shows the main window and returns when it is closed.</summary>
        void ShowMainWindow();

        void ReLoadMainWindow();

        bool ExitApplication();
    }
}
