using System;

namespace Jalbeno.DataClasses.Plan
{
    /// <summary>A template (Vorlage) cannot be used: its document is missing.</summary>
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
