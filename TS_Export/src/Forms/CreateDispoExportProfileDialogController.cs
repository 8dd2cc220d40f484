/*
 * Supplies the export providers offered by a dialog that creates an export profile. It reads a
 * global setting, resolves the export manager from the dependency container and returns the
 * manager's registered activity exports. When the setting is on, obsolete exports are left out.
 * All text properties return null.
 */
using System.Collections.Generic;
using System.Linq;
using Jalbeno.Core.Export;
using Jalbeno.Core.InversionOfControl;
using Jalbeno.DataClasses;
using Jalbeno.DataClasses.Global;

namespace Jalbeno.Export.Forms
{
    public class CreateDispoExportProfileDialogController : ICreateExportProfileDialogController
    {
        public IEnumerable<IExportProvider> GetAvailableProvider()
        {
            bool hideObsoleteExportProvider = ts_DataSetting_C.GetGlobalSetting("Export", "HideObsoleteExportProviders", true);

            IExportManager exportManager = Dependency.Resolve<IExportManager>();

            IEnumerable<IActivityExport> exports = exportManager.GetRegisteredActivityExports();

            if (hideObsoleteExportProvider)
            {
                // Where is lazy, so the filter runs when the caller enumerates the result.
                exports = exports.Where(export => !export.IsObsolete);
            }

            return exports;
        }

        public string DialogCaption
        {
            get { return null; }
        }


        public string CaptionText { get { return null; } }

        public string DescriptionText { get { return null; } }
    }
}
