namespace Jalbeno.Dispo.Wpf.Properties
{
    /// <summary>The string resources of Jalbeno.Dispo.Wpf.DashboardPages.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Dispo.Wpf.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static string ActivityDashboardViewProvider_Name
        {
            get { return ResourceManager.GetString("ActivityDashboardViewProvider_Name"); }
        }

        internal static string ContractTrackingDashboardViewProvider_Name
        {
            get { return ResourceManager.GetString("ContractTrackingDashboardViewProvider_Name"); }
        }

        internal static string HistoryDashboardViewProvider_Name
        {
            get { return ResourceManager.GetString("HistoryDashboardViewProvider_Name"); }
        }

        internal static string ReservationRequestsDashboardViewProvider_Name
        {
            get { return ResourceManager.GetString("ReservationRequestsDashboardViewProvider_Name"); }
        }

        internal static string TourValidationDashboardViewProvider_Name
        {
            get { return ResourceManager.GetString("TourValidationDashboardViewProvider_Name"); }
        }

        internal static string ReservationRequestsDashboardPage_SettingsIncomplete
        {
            get { return ResourceManager.GetString("ReservationRequestsDashboardPage_SettingsIncomplete"); }
        }

        internal static string DayGrouping_Today
        {
            get { return ResourceManager.GetString("DayGrouping_Today"); }
        }

        internal static string DayGrouping_Tomorrow
        {
            get { return ResourceManager.GetString("DayGrouping_Tomorrow"); }
        }

        internal static string DayGrouping_DayAfterTomorrow
        {
            get { return ResourceManager.GetString("DayGrouping_DayAfterTomorrow"); }
        }
    }
}
