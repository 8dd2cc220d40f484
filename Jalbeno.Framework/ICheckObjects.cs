using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>A group of objects the user confirms (checks) before an operation, with the messages about them.</summary>
    public interface ICheckObjects
    {
        /// <summary>The caption of the group.</summary>
        string Text { get; }

        bool Checked { get; set; }

        IList<Message> Messages { get; }

        /// <summary>Runs the action the check chose; false when it failed.</summary>
        bool Perform();
    }
}
