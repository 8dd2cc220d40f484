namespace Jalbeno.Core.Export
{
    /// <summary>A field a configurable export can write: its key and the name the user sees.</summary>
    public interface IExportField
    {
        /// <summary>The key a field configuration stores to find the field again.</summary>
        string ExportFieldId { get; }

        string DisplayName { get; }
    }
}
