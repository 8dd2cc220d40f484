using System.Collections.Generic;
using System.Linq;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Core.Export
{
    /// <summary>The export providers of a kind (registered in the container), found by their keys, with the settings their attributes name.</summary>
    public abstract class ConfigurableExportManagerBase<T> : IConfigurableExportManager<T> where T : class, IExportProvider
    {
        private readonly IList<T> m_providers;

        protected ConfigurableExportManagerBase(IEnumerable<T> providers)
        {
            m_providers = providers.ToList();
        }

        public IEnumerable<T> GetProviders()
        {
            return m_providers;
        }

        /// <summary>The provider with the key; null when there is none.</summary>
        public T GetProvider(string id)
        {
            return m_providers.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>The settings type and pages of the provider with the key; null when there is none.</summary>
        public ExportInfo GetExportInfo(string id)
        {
            T provider = GetProvider(id);
            if (provider == null)
                return null;
            ExportSettingsTypeAttribute settingsType = provider.GetAttributes<ExportSettingsTypeAttribute>().FirstOrDefault();
            return new ExportInfo(settingsType == null ? null : settingsType.SettingsTypeName,
                provider.GetAttributes<ExportSettingsPageAttribute>().OrderBy(p => p.OrderIndex).Select(p => p.PageTypeName));
        }
    }
}
