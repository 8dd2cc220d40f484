/*
 * Applies the Aspose.Words and Aspose.Cells licenses from files embedded as resources in this
 * assembly, at most once per process. LoadLicense checks a static flag without locking, then
 * checks it again under a lock before calling InternalLoadLicense, so concurrent first callers
 * apply the licenses only once.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using Aspose.Cells;
using Aspose.Words;
using License = Aspose.Cells.License;

namespace Jalbeno.Framework.Aspose
{
    public static class AsposeTools
    {
        private const string WordsLicenseResourceName = "Jalbeno.Framework.Aspose.Aspose.Words.lic";

        private const string CellsLicenseResourceName = "Jalbeno.Framework.Aspose.Aspose.Cells.lic";

        [SuppressMessage("Microsoft.Design", "CA1707:IdentifiersShouldNotContainUnderscores"),
         SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "license")]
        public static void LoadLicense()
        {
            // Fast path that takes no lock once the licenses have been applied.
            if (m_licenseLoaded)
                return;

            lock (LockObject)
            {
                if (!m_licenseLoaded)
                {
                    InternalLoadLicense();
                    // Set only after both licenses were applied; if InternalLoadLicense throws,
                    // the flag stays false and the next call tries again.
                    m_licenseLoaded = true;
                }
            }
        }

        private static void InternalLoadLicense()
        {
            var thisAssembly = Assembly.GetAssembly(typeof (AsposeTools));

            // create the Aspose Words APIs open the license from the resource stream
            using (Stream s = thisAssembly.GetManifestResourceStream(WordsLicenseResourceName))
            {
                // Fully qualified because the License alias in the using directives points to the
                // Cells type, not the Words type.
                var wordsLicense = new global::Aspose.Words.License();
                wordsLicense.SetLicense(s);
            }

            // create the Aspose Cells APIs open the license from the resource stream
            using (Stream s = thisAssembly.GetManifestResourceStream(CellsLicenseResourceName))
            {
                // Through the using alias, License here is Aspose.Cells.License.
                var cellsLicense = new License();
                cellsLicense.SetLicense(s);
            }
        }
        static readonly object LockObject = new object();

        private static bool m_licenseLoaded;
    }
}
