using System;

namespace Jalbeno.Dispo.History
{
    /// <summary>The editor of the history view's configuration.</summary>
    public interface IHistoryDashboardViewSettings
    {
        /// <summary>Lets the user edit the configuration in place, in a dialog owned by the window; true when confirmed.</summary>
        bool ShowEditor(HistoryDashboardViewSettings configuration, IntPtr owner);
    }
}
