using System;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>A template (Vorlage) cannot be used, e.g. it has no document.</summary>
    [Serializable]
    public class tsDataVorlagenException : ArgumentException
    {
        public tsDataVorlagenException(string message) : base(message)
        {
        }

        public tsDataVorlagenException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
