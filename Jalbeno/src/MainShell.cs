using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalbeno.Core;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.Core.Interfaces;
using Jalbeno.DataClasses.Dispo;

namespace Jalbeno
{
    /// <summary>
    /// Implement IShell.
    /// </summary>
    public class MainShell : IShell
    {
        #region Properties

        private IMainWindow m_mainWindow;

        /// <summary>
        /// Gets the main window.
        /// </summary>
        /// <value>
        /// The main window.
        /// </value>
        public IMainWindow MainWindow
        {
            get
            {
                return m_mainWindow;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="MainShell"/> is closing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if closing; otherwise, <c>false</c>.
        /// </value>
        public bool IsApplicationExiting
        {
            get;
            private set;
        }

        /// <summary>
        /// Occurs when [main window shown].
        /// </summary>
        public event EventHandler MainWindowShown;
        #endregion

        #region IShell Members

        /// <summary>
        /// Closes the main window.
        /// </summary>
        /// <returns></returns>
        public bool CloseMainWindow()
        {
            // If the window object reference is null, we treat this has having been success-
            // fully closed and return true.
            if (m_mainWindow == null)
            {
                return true;
            }

            // Tell the window to close.  If the window closes, the window object reference
            // is set to null.
            var closeSuccessful = m_mainWindow.Close();
            if (closeSuccessful == true)
            {
                // The reference is dropped only on a successful close; a refused close keeps the
                // window so a later call can retry. The closed window's IPC server stops, and its
                // type is registered anew, so the next ShowMainWindow (a new login) gets a new window.
                IpcServer.IpcServer.StopIpcServer();
                Dependency.Register(typeof(IMainWindow), m_mainWindow.GetType(), null, true);
                m_mainWindow = null;
            }
            return closeSuccessful;
        }

        /// <summary>
        /// Displays the main window, if necessary.
        /// </summary>
        public void ShowMainWindow()
        {
            // If we don't already have a main window object reference, ask DI to resolve
            // an IMainWindow instance.  (This will invoke MainWindow's constructor.)
            if (m_mainWindow == null)
            {
                m_mainWindow = Dependency.Resolve<IMainWindow>();
                // Subscribed only when a new window is resolved, so repeated Show calls never add
                // duplicate handlers.
                m_mainWindow.WindowShown += m_mainWindow_WindowShown;
            }
            // Other programs reach the logged-in program through the IPC server (007's IpcClient).
            IpcServer.IpcServer.CreateIpcServer();
            // Runs on every call, so an existing window is shown again rather than replaced.
            m_mainWindow.Show();
        }

        /// <summary>
        /// Reloads the main window.
        /// </summary>
        public void ReLoadMainWindow()
        {
            // Clear global cached data
            DataClasses.Global.ts_evt.BasicCache.Clear();
            DataClasses.Global.ts_evt.DataCache.Clear();
            DataClasses.Perso.Summen.SummenDAL.Clear();

            // The security state is replaced with a fresh object rather than cleared, so anything
            // holding the old instance keeps its stale state.
            DataClasses.Global.ts_evt.Security = new DataClasses.Security.ts_Security();

            var lsrv = Dependency.Resolve<IActivityDepartmentInformationService>();
            lsrv.ResetData();

            // Assumes ShowMainWindow has already run; a null m_mainWindow (never shown, or closed)
            // throws here. ResetForm must precede InitializeForm so the form rebuilds from the
            // caches cleared above.
            m_mainWindow.ResetForm();
            m_mainWindow.InitializeForm();
        }

        private void m_mainWindow_WindowShown(object sender, EventArgs e)
        {
            // Copy-free null check; with no subscribers the WindowShown notification is silently
            // dropped.
            if (MainWindowShown != null)
            {
                MainWindowShown(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Exits the application.
        /// </summary>
        /// <returns></returns>
        public bool ExitApplication()
        {
            // First, try to close the main window.  If it can't close, this method returns
            // false without even bothering to try to exit the application.
            if (this.CloseMainWindow() == false)
            {
                // At this point the main window is still open and IsApplicationExiting stays
                // false.
                return false;
            }

            // Next, ask the Windows Forms shutdown mechanism if it can close.
            var args = new CancelEventArgs();
            // Application.Exit raises closing for open forms; any of them can set Cancel, which is
            // read next.
            Application.Exit(args);

            // If Windows Forms said it couldn't close, this method returns false.
            if (args.Cancel == true)
            {
                // The main window is already closed and its reference cleared here, yet
                // IsApplicationExiting stays false.
                return false;
            }

            // Third, record that the application is exiting so that the boot strapper
            // doesn't spawn a new main shell window.  (Instead the boot strapper can kill
            // itself.)
            this.IsApplicationExiting = true;
            IpcServer.IpcServer.StopIpcServer();

            // If we got this far, return true.
            return true;
        }
        #endregion
    }
}
