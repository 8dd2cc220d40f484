using System;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>A document template that cannot be used (its file is missing).</summary>
    public class tsDataVorlagenException : Exception
    {
        public tsDataVorlagenException(string message) : base(message)
        {
        }
    }
}
