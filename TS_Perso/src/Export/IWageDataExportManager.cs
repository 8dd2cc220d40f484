using Jalbeno.Core.Export;

namespace Jalbeno.Perso.Export
{
    /// <summary>The registered wage data export providers, found by their keys.</summary>
    public interface IWageDataExportManager : IConfigurableExportManager<IWageDataExportProvider>
    {
    }
}
