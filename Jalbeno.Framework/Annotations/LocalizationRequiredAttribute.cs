using System;

namespace Jalbeno.Framework.Annotations
{
    /// <summary>Code annotation for static analysis; no effect at run time.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        /// <summary>Whether the marked text is shown to the user and so must be translated.</summary>
        public bool Required { get; private set; }
    }
}
