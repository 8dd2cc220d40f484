using System;
using Jalbeno.Framework;

namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>
    /// Offers one view of the start page: the modules register their providers under this interface,
    /// the start page shows the views of the displayable ones that the user's options let through.
    /// </summary>
    public interface IDashboardViewProvider
    {
        /// <summary>The key of the view in the start page options and of its stored configuration.</summary>
        string Id { get; }

        string Name { get; }

        /// <summary>The XML-serializable type of the view's configuration; null when the view has none.</summary>
        Type DashBoardViewConfigurationType { get; }

        /// <summary>Whether the user may see the view at all.</summary>
        bool IsViewDisplayable { get; }

        /// <summary>The views are shown in ascending order of this index.</summary>
        int OrderIndex { get; }

        /// <summary>Whether the view is shown while the start page options do not name it.</summary>
        bool IsVisibleByDefault { get; }

        IDashboardView CreateDashboardView(object dashboardViewConfiguration = null);

        /// <summary>Lets the user edit the configuration in place; Success when it was confirmed.</summary>
        OperationResult ShowSettingsEditor(object dashboardViewConfiguration);

        object GetDefaultConfiguration();
    }
}
