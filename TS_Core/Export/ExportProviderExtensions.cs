using System;

namespace Jalbeno.Core.Export
{
    /// <summary>Names and version numbers of export providers.</summary>
    public static class ExportProviderExtensions
    {
        /// <summary>Name and version, e.g. "Jalbeno - CSV v1.9": the key under which a profile finds its provider.</summary>
        public static string GetVersionedName(this IExportProvider provider)
        {
            return provider.Name + " v" + provider.Version;
        }

        /// <summary>Name, version and revision, e.g. "Jalbeno - CSV v1.9.3".</summary>
        public static string GetFullVersionedName(this IExportProvider provider)
        {
            return provider.GetVersionedName() + "." + provider.Revision;
        }

        /// <summary>Version and revision as one comparable number, e.g. 1.9.3.</summary>
        public static Version GetFullVersion(this IExportProvider provider)
        {
            return new Version(provider.Version + "." + provider.Revision);
        }
    }
}
