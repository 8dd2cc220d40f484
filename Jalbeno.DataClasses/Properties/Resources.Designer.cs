namespace Jalbeno.DataClasses.Properties
{
    /// <summary>The string resources of Jalbeno.DataClasses: the display names of the master data collections ([MasterDataTypeInfo]) and of the keys the CSV export names its tables by ([Display]).</summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager s_resourceManager;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return s_resourceManager ?? (s_resourceManager = new global::System.Resources.ResourceManager("Jalbeno.DataClasses.Properties.Resources", typeof(Resources).Assembly));
            }
        }
    }
}
