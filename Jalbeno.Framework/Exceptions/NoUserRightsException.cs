using System;

namespace Jalbeno.Framework.Exceptions
{
    /// <summary>The user lacks the rights to read or change the data.</summary>
    public class NoUserRightsException : Exception
    {
        public NoUserRightsException(string message) : base(message)
        {
        }
    }
}
