using System;

namespace Jalbeno.DataClasses
{
    /// <summary>A row could not be deleted: the database refused (e.g. because other rows refer to it).</summary>
    public class DeleteFailedException : Exception
    {
        public DeleteFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
