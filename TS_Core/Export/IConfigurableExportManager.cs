using System.Collections.Generic;

namespace Jalbeno.Core.Export
{
    /// <summary>The export providers of a kind, found by their keys, with the settings their attributes name.</summary>
    public interface IConfigurableExportManager<T> where T : IExportProvider
    {
        IEnumerable<T> GetProviders();

        T GetProvider(string id);

        ExportInfo GetExportInfo(string id);
    }
}
