namespace Jalbeno.ComWrapper.Properties
{
    /// <summary>The string resources of Jalbeno.ComWrapper.</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.ComWrapper.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static string IpcClient_ConnectionToJalbenoFailed_Message
        {
            get { return ResourceManager.GetString("IpcClient_ConnectionToJalbenoFailed_Message"); }
        }

        public static string IpcClient_DailySchedule_MessageBox_Caption
        {
            get { return ResourceManager.GetString("IpcClient_DailySchedule_MessageBox_Caption"); }
        }
    }
}
