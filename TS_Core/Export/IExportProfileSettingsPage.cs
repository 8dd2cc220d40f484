using System.ComponentModel;

namespace Jalbeno.Core.Export
{
    /// <summary>A page of the dialog that edits an export profile.</summary>
    public interface IExportProfileSettingsPage
    {
        string Caption { get; }

        /// <summary>The control the dialog shows.</summary>
        object PageControl { get; }

        /// <summary>Called before the dialog closes; setting Cancel keeps it open.</summary>
        void OnBeforeClosing(CancelEventArgs args);

        /// <summary>Called before the profile is saved; setting Cancel keeps the dialog open without saving.</summary>
        void OnBeforeSaving(CancelEventArgs args);

        /// <summary>Called when the page is shown again, to show what other pages changed.</summary>
        void RequestRefresh();
    }
}
