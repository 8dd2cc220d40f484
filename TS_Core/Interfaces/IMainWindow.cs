using System;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>The main window of the application.</summary>
    public interface IMainWindow
    {
        event EventHandler WindowShown;

        /// <summary>The window handle, the owner of dialogs.</summary>
        IntPtr Handle { get; }

        /// <summary>Runs the window until it is closed.</summary>
        void Show();

        /// <summary>Closes the window; false when it refused to close.</summary>
        bool Close();

        /// <summary>Builds menus and toolbars from the registered actions.</summary>
        void InitializeForm();

        /// <summary>Removes menus, toolbars and open views.</summary>
        void ResetForm();
    }
}
