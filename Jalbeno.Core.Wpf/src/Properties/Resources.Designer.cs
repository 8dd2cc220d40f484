namespace Jalbeno.Core.Wpf.Properties
{
    /// <summary>The string resources of Jalbeno.Core.Wpf.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Core.Wpf.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        internal static string DashboardViewService_EditConfigurationNotSupported
        {
            get { return ResourceManager.GetString("DashboardViewService_EditConfigurationNotSupported"); }
        }

        internal static string StartPageOptionsControl_NameColumnCaption
        {
            get { return ResourceManager.GetString("StartPageOptionsControl_NameColumnCaption"); }
        }

        internal static string StartPageOptionsControl_IsActiveColumnCaption
        {
            get { return ResourceManager.GetString("StartPageOptionsControl_IsActiveColumnCaption"); }
        }

        internal static string StartPageOptionsControl_SettingsColumnCaption
        {
            get { return ResourceManager.GetString("StartPageOptionsControl_SettingsColumnCaption"); }
        }

        internal static string StartPageOptionsControl_OpenText
        {
            get { return ResourceManager.GetString("StartPageOptionsControl_OpenText"); }
        }

        internal static string StartPageOptionsDialog_Caption
        {
            get { return ResourceManager.GetString("StartPageOptionsDialog_Caption"); }
        }

        internal static string StartPageOptionsDialog_Ok
        {
            get { return ResourceManager.GetString("StartPageOptionsDialog_Ok"); }
        }

        internal static string StartPageOptionsDialog_Cancel
        {
            get { return ResourceManager.GetString("StartPageOptionsDialog_Cancel"); }
        }
    }
}
