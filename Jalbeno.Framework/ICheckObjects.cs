using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>A group of objects the user confirms (checks) before an operation, with the messages about them.</summary>
    public interface ICheckObjects
    {
        /// <summary>The caption of the group.</summary>
        string Text { get; }

        bool Checked { get; set; }

        /// <summary>What checking the object means (shown while it is checked); null for nothing.</summary>
        string TrueText { get; }

        /// <summary>What leaving the object unchecked means; null for nothing.</summary>
        string FalseText { get; }

        IList<Message> Messages { get; }

        /// <summary>Objects checked together with this one.</summary>
        IList<ICheckObjects> CheckObjects { get; }

        /// <summary>Applies (checked) or rejects (unchecked) the object; false when that failed.</summary>
        bool Perform();
    }
}
