namespace Jalbeno.IpcServer.Properties
{
    /// <summary>The string resources of Jalbeno.IpcServer.</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.IpcServer.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static string RemoteDailyScheduleService_FindAndCastPerson_NoPersonsFoundMessage
        {
            get { return ResourceManager.GetString("RemoteDailyScheduleService_FindAndCastPerson_NoPersonsFoundMessage"); }
        }

        public static string RemoteDailyScheduleService_DeleteCastDialogCaption
        {
            get { return ResourceManager.GetString("RemoteDailyScheduleService_DeleteCastDialogCaption"); }
        }

        public static string RemoteDailyScheduleService_DeleteActivityQuestionFormat
        {
            get { return ResourceManager.GetString("RemoteDailyScheduleService_DeleteActivityQuestionFormat"); }
        }

        public static string RemoteDailyScheduleService_DeleteActivityQuestionCaption
        {
            get { return ResourceManager.GetString("RemoteDailyScheduleService_DeleteActivityQuestionCaption"); }
        }
    }
}
