/*
 * Exposes named localized strings read from an embedded resource set of the assembly, each
 * property looking its key up through one shared ResourceManager.
 */
namespace Jalbeno.Perso.Forms.BedarfsPlan
{
    /// <summary>The texts of the daily tasks and the daily cost unit working times.</summary>
    internal class ctrlDailyTasks_SR
    {
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Never assigned here, so it stays null and every lookup uses the current UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            // Created on first access and reused afterwards; the base name must match the embedded
            // resource's full name or GetString finds nothing.
            get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Jalbeno.Perso.Forms.BedarfsPlan.ctrlDailyTasks_SR", typeof(ctrlDailyTasks_SR).Assembly)); }
        }

        internal static string ChooseTemplate
        {
            get { return ResourceManager.GetString("ChooseTemplate", resourceCulture); }
        }

        internal static string ChooseWorkSpace
        {
            get { return ResourceManager.GetString("ChooseWorkSpace", resourceCulture); }
        }

        internal static string ChooseWorkSpaceDescription
        {
            get { return ResourceManager.GetString("ChooseWorkSpaceDescription", resourceCulture); }
        }

        internal static string frmCostUnitWorkingTime_DialogText
        {
            get { return ResourceManager.GetString("frmCostUnitWorkingTime_DialogText", resourceCulture); }
        }
    }
}
