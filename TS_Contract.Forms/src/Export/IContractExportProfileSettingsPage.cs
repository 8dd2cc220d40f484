using Jalbeno.Core.Export;

namespace Jalbeno.Contract.Forms.Export
{
    /// <summary>A settings page of a contract export definition; it edits the definition and the export's settings of the profile data.</summary>
    public interface IContractExportProfileSettingsPage : IExportProfileSettingsPage
    {
        ContractExportDefinitionData ProfileData { get; set; }
    }
}
