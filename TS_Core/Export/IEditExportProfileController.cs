using System.Collections.Generic;

namespace Jalbeno.Core.Export
{
    /// <summary>Supplies the pages of the dialog that edits an export profile and saves or drops its changes.</summary>
    public interface IEditExportProfileController
    {
        IEnumerable<IExportProfileSettingsPage> GetAvailablePages(object profile);

        string GetExportName(object profile);

        string GetProviderName(object profile);

        void RejectChanges(object exportProfile);

        void SaveChanges(object exportProfile);
    }
}
