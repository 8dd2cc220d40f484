using Jalbeno.Framework;

namespace Jalbeno.Core.Regions
{
    /// <summary>Content (a view or a page of one) whose changes are saved on request.</summary>
    public interface ISaveableContent
    {
        /// <summary>Whether the content is valid to be saved, with the reason when it is not.</summary>
        OperationResult CanSave { get; }

        bool IsDirty { get; }

        OperationResult Save();
    }
}
