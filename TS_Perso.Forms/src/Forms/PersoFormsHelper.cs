/*
 * PrepareGantt registers the Gantt control with its runtime key and registration name, then makes
 * its date scaler use the current culture's date format.
 */
namespace Jalbeno.Perso.Forms
{
    using System.Globalization;
    using PlexityHide.GTP;
    using Jalbeno.Framework;

    public static class PersoFormsHelper
    {
        private const string RuntimeKey = "YOUR_GTP_RUNTIME_KEY";
        private const string RegistrationName = "YOUR_GTP_REGISTRATION_NAME";

        public static void PrepareGantt(Gantt gantt)
        {
            Requires.NotNull(gantt, "gantt");
            gantt.RegisterRuntimeKey(RuntimeKey, RegistrationName);
            gantt.DateScaler.CultureInfoDateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
        }
    }
}
