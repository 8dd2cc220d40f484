namespace ClassLibrary.Properties
{
    /// <summary>
    /// The program's texts (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ClassLibrary.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ExportViewer_NoValidDataFound
        {
            get { return ResourceManager.GetString("ExportViewer_NoValidDataFound", Culture); }
        }

        internal static string CsvUserControl_NoSettingsFileFound
        {
            get { return ResourceManager.GetString("CsvUserControl_NoSettingsFileFound", Culture); }
        }

        internal static string CsvUserControl_CommonGroupName
        {
            get { return ResourceManager.GetString("CsvUserControl_CommonGroupName", Culture); }
        }

        internal static string CsvUserControl_BRARENIXGroupName
        {
            get { return ResourceManager.GetString("CsvUserControl_BRARENIXGroupName", Culture); }
        }

        internal static string CsvUserControl_MiscGroupName
        {
            get { return ResourceManager.GetString("CsvUserControl_MiscGroupName", Culture); }
        }

        internal static string CsvUserControl_ExportSettingsItemCaption
        {
            get { return ResourceManager.GetString("CsvUserControl_ExportSettingsItemCaption", Culture); }
        }

        internal static string CsvUserControl_CopyMenuItemText
        {
            get { return ResourceManager.GetString("CsvUserControl_CopyMenuItemText", Culture); }
        }
    }
}
