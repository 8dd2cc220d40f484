using System;
using System.ComponentModel;
using System.Drawing;

namespace Jalbeno.Core.Interfaces
{
    /// <summary>A view shown in a region of the main window.</summary>
    public interface IView
    {
        /// <summary>The control that shows the view; null when it shows in a window of its own.</summary>
        object Control { get; }

        string Caption { get; set; }

        Image IconImage { get; }

        /// <summary>Raised on the first activation of the view.</summary>
        event EventHandler<EventArgs> ViewLoaded;

        /// <summary>Raised before the view closes; a handler can cancel.</summary>
        event CancelEventHandler ViewClosing;

        /// <summary>Closes the view; false when it stays open.</summary>
        bool CloseView(bool force);
    }
}
