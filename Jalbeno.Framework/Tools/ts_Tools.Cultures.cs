using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Jalbeno.Framework.Tools
{
    public static partial class ts_Tools
    {
        /// <summary>
        /// The cultures whose satellite resources are installed in the folder (sub folders named after a
        /// culture).
        /// </summary>
        public static IEnumerable<CultureInfo> GetInstalledCultures(string applicationPath)
        {
            HashSet<string> names = new HashSet<string>(Directory.GetDirectories(applicationPath).Select(Path.GetFileName), System.StringComparer.OrdinalIgnoreCase);
            return CultureInfo.GetCultures(CultureTypes.AllCultures)
                              .Where(c => c.Name.Length > 0 && names.Contains(c.Name))
                              .ToList();
        }
    }
}
