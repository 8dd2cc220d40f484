using Jalbeno.Framework;

namespace Jalbeno.Core.Regions
{
    /// <summary>A view or page with data the user edits and saves.</summary>
    public interface ISaveableContent
    {
        /// <summary>Whether the data can be saved as it is; the message says why not.</summary>
        OperationResult CanSave { get; }

        bool IsDirty { get; }

        OperationResult Save();
    }
}
