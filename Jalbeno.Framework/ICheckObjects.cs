using System.Collections.Generic;

namespace Jalbeno.Framework
{
    /// <summary>
    /// An object a user is asked to confirm before an operation (a tree of them: a group holds the
    /// objects it lists), with its description and messages; Checked is the user's confirmation.
    /// </summary>
    public interface ICheckObjects
    {
        object Object { get; }

        string Description { get; }

        IList<Message> Messages { get; }

        IList<ICheckObjects> CheckObjects { get; }

        bool Checked { get; set; }
    }
}
