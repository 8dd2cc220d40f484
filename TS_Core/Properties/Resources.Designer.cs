namespace Jalbeno.Core.Properties
{
    /// <summary>The string resources of TS_Core: among them the labels of the actions TS_Core declares.</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.Core.Properties.Resources", typeof(Resources).Assembly));
            }
        }

        public static string RemoteDailyScheduleService_EditActivity_Question
        {
            get { return ResourceManager.GetString("RemoteDailyScheduleService_EditActivity_Question"); }
        }

        public static string CastService_SetCast_AlreadyCastMessage
        {
            get { return ResourceManager.GetString("CastService_SetCast_AlreadyCastMessage"); }
        }

        public static string HistoryService_GetHistoryCastNote
        {
            get { return ResourceManager.GetString("HistoryService_GetHistoryCastNote"); }
        }

        public static string CastService_DeleteCast_NotDeletedMessage
        {
            get { return ResourceManager.GetString("CastService_DeleteCast_NotDeletedMessage"); }
        }

        public static string ContractBudgetReport_Caption
        {
            get { return ResourceManager.GetString("ContractBudgetReport_Caption"); }
        }

        public static string ContractTrackingView_ColumnNotinWorkflow
        {
            get { return ResourceManager.GetString("ContractTrackingView_ColumnNotinWorkflow"); }
        }

        public static string DailyBonusView_Caption
        {
            get { return ResourceManager.GetString("DailyBonusView_Caption"); }
        }
    }
}
