using Jalbeno.Core.Export;

namespace Jalbeno.Contract
{
    /// <summary>The contract exports registered in the container, found by their keys.</summary>
    public interface IContractExportManager : IConfigurableExportManager<IContractExport>
    {
    }
}
