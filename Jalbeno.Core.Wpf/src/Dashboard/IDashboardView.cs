namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>A view of the start page (a WPF UserControl), made by its IDashboardViewProvider.</summary>
    public interface IDashboardView
    {
        /// <summary>Raised when the view needs its configuration edited (e.g. a setting it cannot do without).</summary>
        event EditConfigurationRequestEventHandler EditConfigurationRequest;

        /// <summary>Loads the view's data again (F5 on the start page).</summary>
        void Refresh();
    }
}
