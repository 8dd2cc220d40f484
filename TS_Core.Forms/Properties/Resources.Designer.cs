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

        public static string WorkVersionBasicDataControl_SelectPublisherWord
        {
            get { return ResourceManager.GetString("WorkVersionBasicDataControl_SelectPublisherWord"); }
        }

        public static string WorkVersionBasicDataPage_Caption
        {
            get { return ResourceManager.GetString("WorkVersionBasicDataPage_Caption"); }
        }
    }
}
