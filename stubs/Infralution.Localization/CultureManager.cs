// Stand-in for Infralution.Localization.CultureManager (Infralution), which is not served: written from its callers.
using System.Globalization;
using System.Threading;

namespace Infralution.Localization
{
    /// <summary>The UI culture of the Windows Forms application.</summary>
    public static class CultureManager
    {
        private static CultureInfo s_applicationUICulture = Thread.CurrentThread.CurrentUICulture;

        /// <summary>Raised after the application UI culture changed.</summary>
        public static event CultureChangedHandler ApplicationUICultureChanged;

        /// <summary>When true, a new UI culture also becomes the formatting culture of the thread.</summary>
        public static bool SynchronizeThreadCulture { get; set; }

        /// <summary>Setting it switches the UI culture of the current thread and raises ApplicationUICultureChanged.</summary>
        public static CultureInfo ApplicationUICulture
        {
            get { return s_applicationUICulture; }
            set
            {
                s_applicationUICulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                if (SynchronizeThreadCulture)
                {
                    Thread.CurrentThread.CurrentCulture = value.IsNeutralCulture ? CultureInfo.CreateSpecificCulture(value.Name) : value;
                }
                if (ApplicationUICultureChanged != null)
                {
                    ApplicationUICultureChanged(value);
                }
            }
        }
    }
}
