using System;
using Jalbeno.Framework;

namespace Jalbeno.Core.Wpf.Dashboard
{
    /// <summary>Offers a page of the start page (dashboard): whether it can be shown and is shown by default, its place, and the page.</summary>
    public interface IDashboardViewProvider
    {
        string Id { get; }

        string Name { get; }

        Type DashBoardViewConfigurationType { get; }

        bool IsViewDisplayable { get; }

        int OrderIndex { get; }

        bool IsVisibleByDefault { get; }

        IDashboardView CreateDashboardView(object dashboardViewConfiguration = null);

        OperationResult ShowSettingsEditor(object dashboardViewConfiguration);

        object GetDefaultConfiguration();
    }
}
