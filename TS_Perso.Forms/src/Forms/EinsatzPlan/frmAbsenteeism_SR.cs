/*
 * Gives the localized texts of the absence overview and of the roster mailing. Each static
 * property looks its key up in one shared resource manager and reads it in resourceCulture; a key
 * missing from the resources gives null.
 */
namespace Jalbeno.Perso.Forms.EinsatzPlan
{
    /// <summary>The texts of the absence overview and of the roster's mailing.</summary>
    internal class frmAbsenteeism_SR
    {
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Never assigned in this class, so it stays null and GetString falls back to the thread's
        /// current UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            // Created on first access and then reused. The name must match this class's embedded
            // .resources in this assembly, or every lookup throws
            // MissingManifestResourceException.
            get { return resourceMan ?? (resourceMan = new System.Resources.ResourceManager("Jalbeno.Perso.Forms.EinsatzPlan.frmAbsenteeism_SR", typeof(frmAbsenteeism_SR).Assembly)); }
        }

        internal static string DayCaption
        {
            get { return ResourceManager.GetString("DayCaption", resourceCulture); }
        }

        internal static string WeekCaption
        {
            get { return ResourceManager.GetString("WeekCaption", resourceCulture); }
        }

        internal static string MonthCaption
        {
            get { return ResourceManager.GetString("MonthCaption", resourceCulture); }
        }

        internal static string DeleteCaption
        {
            get { return ResourceManager.GetString("DeleteCaption", resourceCulture); }
        }

        internal static string frmPersoDienstplan_NoSmtpAccountWarning
        {
            get { return ResourceManager.GetString("frmPersoDienstplan_NoSmtpAccountWarning", resourceCulture); }
        }
    }
}
