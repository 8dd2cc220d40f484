// Stand-in for Infralution.Localization.Wpf.CultureManager (Infralution), which is not served: written from its callers.
using System.Globalization;
using System.Threading;

namespace Infralution.Localization.Wpf
{
    /// <summary>The UI culture of the WPF parts.</summary>
    public static class CultureManager
    {
        private static CultureInfo s_uiCulture = Thread.CurrentThread.CurrentUICulture;

        public static bool SynchronizeThreadCulture { get; set; }

        /// <summary>Setting it switches the UI culture (and with SynchronizeThreadCulture the culture) of the current thread.</summary>
        public static CultureInfo UICulture
        {
            get { return s_uiCulture; }
            set
            {
                s_uiCulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                if (SynchronizeThreadCulture)
                {
                    Thread.CurrentThread.CurrentCulture = value.IsNeutralCulture ? CultureInfo.CreateSpecificCulture(value.Name) : value;
                }
            }
        }
    }
}
