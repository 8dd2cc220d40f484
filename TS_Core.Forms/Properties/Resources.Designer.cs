namespace Jalbeno.Core.Forms.Properties
{
    /// <summary>The string resources of TS_Core.Forms.</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Core.Forms.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static string Program_DoUpdateFailed
        {
            get { return ResourceManager.GetString("Program_DoUpdateFailed"); }
        }

        public static string ctrlDataClassGrid_Count
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_Count"); }
        }

        public static string ctrlDataClassGrid_Print
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_Print"); }
        }

        public static string ctrlDataClassGrid_Save
        {
            get { return ResourceManager.GetString("ctrlDataClassGrid_Save"); }
        }

        public static string OrderListPage_Complement_Note
        {
            get { return ResourceManager.GetString("OrderListPage_Complement_Note"); }
        }
    }
}
