namespace Jalbeno.Core.Export
{
    /// <summary>A named and versioned export that an export profile can be made for.</summary>
    public interface IExportProvider
    {
        /// <summary>The key a profile stores to find its provider again.</summary>
        string Id { get; }

        string Name { get; }

        string Description { get; }

        string Version { get; }

        string Revision { get; }

        bool IsObsolete { get; }
    }
}
