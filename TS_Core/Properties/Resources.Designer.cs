namespace Jalbeno.Core.Properties
{
    /// <summary>The string resources of TS_Core.</summary>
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

        public static string ContractBudgetReport_Caption
        {
            get { return ResourceManager.GetString("ContractBudgetReport_Caption"); }
        }
    }
}
